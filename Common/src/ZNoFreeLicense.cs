using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Common
{
	/*
     * licence file line: sn - userid - username
     */
	public partial class ZNoFreeLicense
	{
		private string sn; // SN
		private string userName; // UserName
		private string version; // Version
		private string userId; // UserID
		private string rand14; // rand14
		private int licType; // LicType

		public string SN
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.sn; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { this.sn = value; }
		}
		public string UserName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.userName; } }
		public string Version { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.version; } }
		public string UserID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.userId; } }
		public int LicType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.licType; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZNoFreeLicense(string sn, string username, string userid)
		{
			ZNoFreeLicense.InitRuntime();
			ZNoFreeLicense.OHgprNcl7y0Re9AV4aG(this);
			this.sn = sn;
			this.userName = username;
			this.userId = userid;
			this.version = (string)ZNoFreeLicense.VersionOf(sn);
			this.licType = ZNoFreeLicense.LicTypeOf(sn);
			this.rand14 = (string)ZNoFreeLicense.Rand14Of(sn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZNoFreeLicense()
		{
			string stLicFile = null;

			ZNoFreeLicense.InitRuntime();
			ZNoFreeLicense.OHgprNcl7y0Re9AV4aG(this);

			StreamReader sr = null;

			try
			{
				sr = new StreamReader((string)ZNoFreeLicense.LicenseFilePath());
				stLicFile = (string)ZNoFreeLicense.ReadLineOf(sr);
				ZNoFreeLicense.CloseReader(sr);
			}
			catch (Exception)
			{
				throw new NoLicenseFileException();
			}
			try
			{
				this.ParseLicense(stLicFile);
			}
			catch (Exception)
			{
				throw new LicenseFileBrokeException();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void CS(string ver, int lic, string str)
		{
			string sVersion = (string)ZNoFreeLicense.VersionOf(str);
			int sLicType = ZNoFreeLicense.LicTypeOf(str);
			string sRand = (string)ZNoFreeLicense.Rand14Of(str);

			if (!ZNoFreeLicense.StringEquals(ZNoFreeLicense.TrimOf(sVersion), ZNoFreeLicense.TrimOf(ver)))
			{
				throw new Exception();
			}
			if (lic != sLicType)
			{
				throw new Exception();
			}

			int sum = 0;
			for (int i = 0; i < ZNoFreeLicense.LengthOf(sRand); i++)
			{
				sum += ZNoFreeLicense.CharAt(sRand, i);
			}
			if (sum % 9 != 0)
			{
				throw new LicenseFileBrokeException();
			}

			sum = 0;
			sum += ZNoFreeLicense.CharAt(sRand, 1) + ZNoFreeLicense.CharAt(sRand, 4) + ZNoFreeLicense.CharAt(sRand, 7) + ZNoFreeLicense.CharAt(sRand, 13);
			if (sum % 5 != 0)
			{
				throw new LicenseFileBrokeException();
			}

			sum = 0;
			sum += ZNoFreeLicense.CharAt(sRand, 2) + ZNoFreeLicense.CharAt(sRand, 6) + ZNoFreeLicense.CharAt(sRand, 8) + ZNoFreeLicense.CharAt(sRand, 9);
			if (sum % 6 != 0)
			{
				throw new LicenseFileBrokeException();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ParseLicense(string o)
		{
			int start = 0;
			int offset = 0;
			string field;

			this.sn = (string)ZNoFreeLicense.Substring(o, start, ZNoFreeLicense.IndexOf(o, uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5160)));
			start = ZNoFreeLicense.LengthOf(this.sn) + 1;
			this.version = (string)ZNoFreeLicense.VersionOf(this.sn);
			this.licType = ZNoFreeLicense.LicTypeOf(this.sn);
			this.rand14 = (string)ZNoFreeLicense.Rand14Of(this.sn);

			int sum = 0;
			for (int i = 0; i < ZNoFreeLicense.LengthOf(this.rand14); i++)
			{
				sum += ZNoFreeLicense.CharAt(this.rand14, i);
			}
			if (sum % 9 != 0)
			{
				throw new LicenseFileBrokeException();
			}

			sum = 0;
			sum += ZNoFreeLicense.CharAt(this.rand14, 1) + ZNoFreeLicense.CharAt(this.rand14, 4) + ZNoFreeLicense.CharAt(this.rand14, 7) + ZNoFreeLicense.CharAt(this.rand14, 13);
			if (sum % 5 != 0)
			{
				throw new LicenseFileBrokeException();
			}

			sum = 0;
			sum += ZNoFreeLicense.CharAt(this.rand14, 2) + ZNoFreeLicense.CharAt(this.rand14, 6) + ZNoFreeLicense.CharAt(this.rand14, 8) + ZNoFreeLicense.CharAt(this.rand14, 9);
			if (sum % 6 != 0)
			{
				throw new LicenseFileBrokeException();
			}

			field = (string)ZNoFreeLicense.Substring(o, start, ZNoFreeLicense.IndexOfFrom(o, uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5160), start) - start);
			this.userId = (string)ZNoFreeLicense.DesOf(ZNoFreeLicense.IntToString(field));
			offset += ZNoFreeLicense.LengthOf(field) + 1;

			start = ZNoFreeLicense.LengthOf(this.sn) + 1 + offset;
			field = (string)ZNoFreeLicense.SubstringFrom(o, start);
			this.userName = (string)ZNoFreeLicense.IntToString(field);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GenerateRand14()
		{
			int v = 14;
			int sum;
			List<int> indexes;
			StringBuilder sb = new StringBuilder(v);

			while (true)
			{
				ZNoFreeLicense.BuilderRemove(sb, 0, ZNoFreeLicense.BuilderLength(sb));
				indexes = ZRandom.Int32RandMulti(0, ZNoFreeLicense.LengthOf(ZNoFreeLicense.UpperAlphabet()), v);
				for (int i = 0; i < v; i++)
				{
					ZNoFreeLicense.AppendChar(sb, ZNoFreeLicense.CharAt(ZNoFreeLicense.UpperAlphabet(), indexes[i]));
				}

				sum = 0;
				for (int i = 0; i < ZNoFreeLicense.BuilderLength(sb); i++)
				{
					sum += ZNoFreeLicense.BuilderCharAt(sb, i);
				}
				if (sum % 9 != 0)
				{
					continue;
				}

				sum = 0;
				sum += ZNoFreeLicense.BuilderCharAt(sb, 1) + ZNoFreeLicense.BuilderCharAt(sb, 4) + ZNoFreeLicense.BuilderCharAt(sb, 7) + ZNoFreeLicense.BuilderCharAt(sb, 13);
				if (sum % 5 != 0)
				{
					continue;
				}

				sum = 0;
				sum += ZNoFreeLicense.BuilderCharAt(sb, 2) + ZNoFreeLicense.BuilderCharAt(sb, 6) + ZNoFreeLicense.BuilderCharAt(sb, 8) + ZNoFreeLicense.BuilderCharAt(sb, 9);
				if (sum % 6 != 0)
				{
					continue;
				}

				return sb.ToString();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GenSn(int licType, int versionMain, int versionSub, int versionLast)
		{
			StringBuilder sb = new StringBuilder(32);
			string rand = null;
			int i1 = versionMain + 3;
			int i2 = versionSub + 3;
			int i3 = versionLast + 3;

			ZNoFreeLicense.BuilderRemove(sb, 0, ZNoFreeLicense.BuilderLength(sb));
			rand = (string)ZNoFreeLicense.NewRand14();

			ZNoFreeLicense.AppendString(sb, ZNoFreeLicense.ToSnDigits(i1.ToString(uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5298))));
			ZNoFreeLicense.AppendString(sb, ZNoFreeLicense.ToSnDigits(i2.ToString(uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5306))));
			ZNoFreeLicense.AppendString(sb, ZNoFreeLicense.ToSnDigits(i3.ToString(uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5306))));
			ZNoFreeLicense.AppendChar(sb, '-');
			ZNoFreeLicense.AppendString(sb, ZNoFreeLicense.ToSnDigits(licType.ToString(uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5298))));
			ZNoFreeLicense.AppendString(sb, ZNoFreeLicense.Substring(rand, 0, 4));
			ZNoFreeLicense.AppendChar(sb, '-');
			ZNoFreeLicense.AppendString(sb, ZNoFreeLicense.SubstringFrom(rand, 4));

			return sb.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetVersionStringFromSN(string sn)
		{
			string v1 = (string)ZNoFreeLicense.Substring(sn, 0, 2);
			string v2 = (string)ZNoFreeLicense.Substring(sn, 2, 2);
			string v3 = (string)ZNoFreeLicense.Substring(sn, 4, 2);
			string v4 = (string)ZNoFreeLicense.Substring(sn, 6, 2);
			StringBuilder sb = new StringBuilder(6);
			StringBuilder sbver = new StringBuilder(6);
			char c1;
			char c2;
			int main;

			c1 = (char)ZNoFreeLicense.ToInt(v1);
			c2 = (char)ZNoFreeLicense.ToInt(v2);
			ZNoFreeLicense.AppendChar(sbver, c1);
			ZNoFreeLicense.AppendChar(sbver, c2);
			main = ZNoFreeLicense.ToInt(sbver.ToString());

			if (main >= 10)
			{
				ZNoFreeLicense.AppendString(sb, (main - 3).ToString(uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5298)));
			}
			else
			{
				ZNoFreeLicense.AppendChar(sb, c1);
				ZNoFreeLicense.AppendChar(sb, (char)(ZNoFreeLicense.ToInt(v2) - 3));
			}

			ZNoFreeLicense.AppendChar(sb, '0');
			ZNoFreeLicense.AppendChar(sb, (char)(ZNoFreeLicense.ToInt(v3) - 3));
			ZNoFreeLicense.AppendChar(sb, '0');
			ZNoFreeLicense.AppendChar(sb, (char)(ZNoFreeLicense.ToInt(v4) - 3));

			return sb.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetLicTypeFromSN(string sn)
		{
			string stbufhigh;
			string stbuflow;
			char charbuflow;
			char charbufhigh;
			StringBuilder sbbuf;
			int sum;

			stbufhigh = (string)ZNoFreeLicense.Substring(sn, 9, 2);
			stbuflow = (string)ZNoFreeLicense.Substring(sn, 11, 2);
			charbufhigh = (char)ZNoFreeLicense.ToInt(stbufhigh);
			charbuflow = (char)ZNoFreeLicense.ToInt(stbuflow);
			sbbuf = new StringBuilder(2);
			ZNoFreeLicense.AppendChar(sbbuf, charbufhigh);
			ZNoFreeLicense.AppendChar(sbbuf, charbuflow);
			sum = ZNoFreeLicense.ToInt(sbbuf.ToString());

			return (sum);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetRand14FromSN(string sn)
		{
			StringBuilder sb;
			string buf;
			string rand14;

			sb = new StringBuilder(14);
			buf = (string)ZNoFreeLicense.Substring(sn, 13, 4);
			rand14 = (string)ZNoFreeLicense.SubstringFrom(sn, 18);
			ZNoFreeLicense.AppendString(sb, buf);
			ZNoFreeLicense.AppendString(sb, rand14);

			return (sb.ToString());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string StrStr()
		{
			return this.BuildLicenseString(this.sn, this.userName, this.userId);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WT()
		{
			string str;
			str = this.BuildLicenseString(this.sn, this.userName, this.userId);
			ZNoFreeLicense.WriteLicenseFile(str);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WF(string rst)
		{
			FileStream fs;
			StreamWriter sw;

			fs = new FileStream((string)ZNoFreeLicense.LicenseFilePath(), FileMode.Create, FileAccess.Write);
			sw = new StreamWriter(fs);
			ZNoFreeLicense.WriteLineTo(sw, rst);
			ZNoFreeLicense.CloseWriter(sw);
			ZNoFreeLicense.CloseStream(fs);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string BuildLicenseString(string o, string w, string x)
		{
			string s2a = (string)ZNoFreeLicense.StringToInt(w);
			string s3a = (string)ZNoFreeLicense.DesOf(x);
			string s3b = (string)ZNoFreeLicense.StringToInt(s3a);
			string[] args = new String[5];

			args[0] = o;
			args[1] = uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5160);
			args[2] = s3b;
			args[3] = uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5160);
			args[4] = s2a;

			return (string)ZNoFreeLicense.ConcatAll(args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string MacCode(string cpuhd)
		{
			string Xn;
			string key;
			StringBuilder sb;

			sb = new StringBuilder();
			ZNoFreeLicense.AppendString(sb, uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5276));
			ZNoFreeLicense.AppendString(sb, cpuhd);
			ZNoFreeLicense.AppendString(sb, uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(5292));
			key = uTULHU7yPPtTPTgEiR.NF0sSHtKOU7dIBqHBu.u0B9TZ917A(3456);
			Xn = (string)ZNoFreeLicense.Md5Of(sb.ToString(), key);

			return (Xn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ZNoFreeLicense()
		{
			ZNoFreeLicense.InitModule();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return (true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return (false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitRuntime()
		{
			a9oabLbLC7klRD4dTq.HS4E4U22ubAcNmqvFA.K2TweHGzcb8Ox();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object VersionOf(object o)
		{
			return ZNoFreeLicense.GetVersionStringFromSN((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int LicTypeOf(object o)
		{
			return ZNoFreeLicense.GetLicTypeFromSN((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object Rand14Of(object o)
		{
			return ZNoFreeLicense.GetRand14FromSN((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LicenseFilePath()
		{
			return (LicenseInterpret.LicenseFilePathname);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReadLineOf(object o)
		{
			return ((TextReader)o).ReadLine();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseReader(object o)
		{
			((TextReader)o).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TrimOf(object o)
		{
			return ((string)o).Trim();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object o, object w)
		{
			return ((string)o).Equals((string)w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static char CharAt(object o, int w)
		{
			return ((string)o)[w];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int LengthOf(object o)
		{
			return ((string)o).Length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOf(object o, object w)
		{
			return ((string)o).IndexOf((string)w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object Substring(object o, int w, int x)
		{
			return ((string)o).Substring(w, x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOfFrom(object o, object w, int x)
		{
			return ((string)o).IndexOf((string)w, x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object IntToString(object o)
		{
			return Crypter.Int2String((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object DesOf(object o)
		{
			return Crypter.ZDES((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SubstringFrom(object o, int w)
		{
			return ((string)o).Substring(w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int BuilderLength(object o)
		{
			return ((StringBuilder)o).Length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object BuilderRemove(object o, int w, int x)
		{
			return ((StringBuilder)o).Remove(w, x);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object UpperAlphabet()
		{
			return LicenseInterpret.AlphabetUpper;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AppendChar(object o, char w)
		{
			return ((StringBuilder)o).Append(w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static char BuilderCharAt(object o, int w)
		{
			return ((StringBuilder)o)[w];
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object NewRand14()
		{
			return ZNoFreeLicense.GenerateRand14();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ToSnDigits(object o)
		{
			return Crypter.String2Int4SN((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AppendString(object o, object w)
		{
			return ((StringBuilder)o).Append((string)w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ToInt(object o)
		{
			return (Convert.ToInt32((string)o));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteLicenseFile(object o)
		{
			ZNoFreeLicense.WF((string)o);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteLineTo(object o, object w)
		{
			((TextWriter)o).WriteLine((string)w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object o)
		{
			((TextWriter)o).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseStream(object o)
		{
			((Stream)o).Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object StringToInt(object o)
		{
			return Crypter.String2Int((string)o);
		}

		// Concatenate
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatAll(object o)
		{
			return (string.Concat((string[])o));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object Md5Of(object o, object w)
		{
			return Crypter.MD5OfString((string)o, (string)w);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitModule()
		{
			zUx4F8oWaoKKW1l5fD.CatK3ewObm2r6BLySE.kLjw4iIsCLsZtxc4lksN0j();
		}
	}
}
