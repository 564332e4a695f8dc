using System.Collections.Generic;

namespace CommonParts.UndoRedo
{
	/// <summary>
	/// A bounded stack of undo states (the newest on top); redo keeps the states undone.
	/// </summary>
	public class UndoRedoBuffer<T>
	{
		private readonly LinkedList<T> m_undo = new LinkedList<T>();
		private readonly Stack<T> m_redo = new Stack<T>();

		public UndoRedoBuffer(int nMaxCount)
		{
			MaxCount = nMaxCount;
		}

		public int MaxCount { get; set; }

		public bool CanUndo { get { return m_undo.Count > 0; } }

		public bool CanRedo { get { return m_redo.Count > 0; } }

		public int Count { get { return m_undo.Count; } }

		/// <summary>Records a state; the redo states are dropped.</summary>
		public void Push(T state)
		{
			m_undo.AddLast(state);
			while (MaxCount > 0 && m_undo.Count > MaxCount)
			{
				m_undo.RemoveFirst();
			}
			m_redo.Clear();
		}

		/// <summary>Takes the newest state back; current is kept for redo.</summary>
		public T Undo(T current)
		{
			if (!CanUndo)
			{
				return default(T);
			}
			T state = m_undo.Last.Value;
			m_undo.RemoveLast();
			m_redo.Push(current);
			return state;
		}

		/// <summary>Takes the newest undone state; current goes back on the undo stack.</summary>
		public T Redo(T current)
		{
			if (!CanRedo)
			{
				return default(T);
			}
			m_undo.AddLast(current);
			return m_redo.Pop();
		}

		public void Clear()
		{
			m_undo.Clear();
			m_redo.Clear();
		}
	}
}
