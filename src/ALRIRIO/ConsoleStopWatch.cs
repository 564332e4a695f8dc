using System;
using System.Diagnostics;

namespace ALRIRIO
{
	/// <summary>
	/// A stopwatch for timing threads while debugging; Lap writes the elapsed time to the debug
	/// output.
	/// </summary>
	public class ConsoleStopWatch : Stopwatch
	{
		public void Lap(string strLabel)
		{
			Debug.WriteLine(string.Format("{0}: {1} ms", strLabel, ElapsedMilliseconds));
		}
	}
}
