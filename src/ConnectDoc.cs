/*
 * Owns one ConnectInfo, which the constructor creates and loads with readConnectInfo.
 * getConnectInfo hands out that same instance. Dispose disposes it and clears the reference, after
 * which getConnectInfo returns null.
 */
using LoaderDoc;
using LoaderAccess;
using MileLia.XLoader.DM_x;
using System;
using System.Runtime.InteropServices;

public class ConnectDoc : IDisposable
{
	public ConnectDoc()
	{
		var info = new ConnectInfo();
		this.m_info = info;
		info.readConnectInfo();
	}
	public ConnectInfo getConnectInfo()
	{
		return this.m_info;
	}

	public const int _LIM_CONNECTION_OK = 2;
	public const int _LIM_CONNECTION_ERR = 1;
	#region Dispose
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			dispose();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion
	#region とりあえずメモリ関係の初期化

	private void dispose()
	{
		var result = this.m_info;
		if (result != null)
		{
			result.Dispose();
		}
		this.m_info = null;
	}
	#endregion

	private ConnectInfo m_info;
}
