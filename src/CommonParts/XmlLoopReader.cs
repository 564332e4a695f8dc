using System.Xml;

namespace CommonParts
{
	/// <summary>
	/// Walks the child elements of the element an XmlReader stands on and hands each one to a
	/// read method.
	/// A reader that has not been read yet (a new reader, or one from ReadSubtree) is first moved
	/// to its root element, whose children are then walked. The read method may consume the
	/// element (ReadElementString, ReadSubtree, Skip, ...); if it leaves the reader where it was,
	/// the element is skipped. The walk ends on the container's end tag, which stays the current
	/// node.
	/// </summary>
	public static class XmlLoopReader
	{
		/// <summary>
		/// 要素読込み処理
		/// </summary>
		/// <param name="xmlReader">子要素の上にある XmlReader</param>
		public delegate void ReadMethodDelegate(XmlReader xmlReader);

		/// <summary>
		/// 現在の要素の子要素を 1 つずつ readMethod に渡す
		/// </summary>
		public static void ReadXmlElement(XmlReader xmlReader, ReadMethodDelegate readMethod)
		{
			if (xmlReader == null || readMethod == null)
			{
				return;
			}
			if (xmlReader.ReadState == ReadState.Initial)
			{
				xmlReader.MoveToContent();
			}
			else if (xmlReader.NodeType == XmlNodeType.Attribute)
			{
				xmlReader.MoveToElement();
			}
			if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.IsEmptyElement)
			{
				return;
			}

			int nDepth = xmlReader.Depth;
			bool bRead = true;
			while (true)
			{
				if (bRead && !xmlReader.Read())
				{
					break;
				}
				bRead = true;

				if (xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Depth <= nDepth)
				{
					break;
				}
				if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Depth != nDepth + 1)
				{
					continue;
				}

				Position before = new Position(xmlReader);
				readMethod(xmlReader);
				if (xmlReader.EOF)
				{
					break;
				}
				if (before.IsAt(xmlReader))
				{
					// 読まれなかった要素は読み飛ばす
					xmlReader.Skip();
				}
				// the current node is already the next one to look at
				bRead = false;
			}
		}

		/// <summary>
		/// groupTag 要素の中の itemTag 要素を 1 つずつ readMethod に渡す（他の要素は読み飛ばす）
		/// </summary>
		public static void ReadXmlGroup(XmlReader xmlReader, string groupTag, string itemTag, ReadMethodDelegate readMethod)
		{
			if (xmlReader == null || readMethod == null)
			{
				return;
			}
			if (xmlReader.ReadState == ReadState.Initial)
			{
				xmlReader.MoveToContent();
			}
			if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Name != groupTag)
			{
				if (!xmlReader.ReadToFollowing(groupTag))
				{
					return;
				}
			}
			ReadXmlElement(xmlReader, delegate(XmlReader reader)
			{
				if (reader.Name == itemTag)
				{
					readMethod(reader);
				}
			});
		}

		/// <summary>
		/// Where the reader stands, to tell whether a read method has moved it.
		/// </summary>
		private struct Position
		{
			private readonly XmlNodeType m_nodeType;
			private readonly int m_nDepth;
			private readonly string m_strName;
			private readonly int m_nLine;
			private readonly int m_nColumn;

			public Position(XmlReader xmlReader)
			{
				m_nodeType = xmlReader.NodeType;
				m_nDepth = xmlReader.Depth;
				m_strName = xmlReader.Name;
				IXmlLineInfo info = xmlReader as IXmlLineInfo;
				if (info != null && info.HasLineInfo())
				{
					m_nLine = info.LineNumber;
					m_nColumn = info.LinePosition;
				}
				else
				{
					m_nLine = -1;
					m_nColumn = -1;
				}
			}

			public bool IsAt(XmlReader xmlReader)
			{
				Position now = new Position(xmlReader);
				return now.m_nodeType == m_nodeType && now.m_nDepth == m_nDepth && now.m_strName == m_strName
					&& now.m_nLine == m_nLine && now.m_nColumn == m_nColumn;
			}
		}
	}
}
