/*
 * Holds the software version as a const, compiled into callers.
 */
using System;

namespace AhpCtrl
{
	public class SoftBaseInfo
	{
		public const string Version = "000700";
	}
}
