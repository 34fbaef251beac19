// Stand-in for IKVM.Runtime.ByteCodeHelper (IKVM runtime): maps .NET exceptions to the Java ones catch clauses test.
using System;

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		[Flags]
		public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }

		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			if ((mode & MapFlags.NoRemapping) == 0 && !(x is java.lang.Throwable))
			{
				if (x is NullReferenceException) x = new java.lang.NullPointerException(x);
				else if (x is IndexOutOfRangeException || x is ArgumentOutOfRangeException) x = new java.lang.ArrayIndexOutOfBoundsException(x);
				else if (x is InvalidCastException) x = new java.lang.ClassCastException(x);
			}
			return x as T;
		}
	}
}
