/*
 * Keeps unmanaged memory made while marshalling strings alive until a context is disposed.
 * marshal_context disposes each IDisposable held in its clean-up list, and each context node owns
 * one unmanaged block that it frees on Dispose or, when never disposed, from its finalizer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace msclr.interop
{
	#region Context Nodes
	internal class context_node_base
	{
		public static bool _Needs_Context = true;
	}

	#region marshal_context Class
	internal class marshal_context : IDisposable
	{
		/// <summary>
		/// Entries that are not IDisposable are skipped during clean-up.
		/// </summary>
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		public marshal_context()
		{
		}

		/// <summary>
		/// Disposing the nodes here frees their unmanaged memory; there is no finalizer on this
		/// class, so this runs only through Dispose.
		/// </summary>
		private void CleanUp()
		{
			foreach (object obj in _clean_up_list)
			{
				IDisposable _disposable = obj as IDisposable;
				if (_disposable != null)
					_disposable.Dispose();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.CleanUp();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	#endregion

	#region context_node Classes

	internal unsafe class context_node_char_string : context_node_base, IDisposable
	{
		private sbyte* _ptr;

		private void FreePointer()
		{
			Marshal.FreeHGlobal(new IntPtr(this._ptr));
		}

		/// <summary>
		/// Frees the block on both the explicit and the finalizer path, since it is unmanaged
		/// memory.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			this.FreePointer();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~context_node_char_string()
		{
			this.Dispose(false);
		}
	}

	internal unsafe class context_node_wchar_string : context_node_base, IDisposable
	{
		private IntPtr _ip;

		/// <summary>
		/// Provide null terminated string
		/// </summary>
		public context_node_wchar_string(char** _to_object, string _from_object)
		{
			IntPtr ip = Marshal.StringToHGlobalUni(_from_object);
			this._ip = ip;
			*_to_object = (char*)this._ip.ToPointer();
		}

		private void FreeString()
		{
			// An IntPtr.Zero handle is skipped, so there is nothing to free when no block was
			// stored.
			bool flag = this._ip != IntPtr.Zero;
			if (flag)
			{
				Marshal.FreeHGlobal(this._ip);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			this.FreeString();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~context_node_wchar_string()
		{
			this.Dispose(false);
		}
	}

	#endregion
	#endregion
}
