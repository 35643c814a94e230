// Stand-in for the iOS CoreGraphics geometry types (and Xamarin's nfloat); drawing draws nothing.
using System;

namespace System
{
	public struct nfloat : IComparable<nfloat>, IEquatable<nfloat>
	{
		/// <summary>
		/// Always a double here, whereas Xamarin's nfloat is a 32-bit float on 32-bit platforms.
		/// </summary>
		readonly double v;
		public nfloat(double value) { v = value; }
		public static implicit operator nfloat(double d) => new nfloat(d);
		public static implicit operator nfloat(float f) => new nfloat(f);
		public static implicit operator nfloat(int i) => new nfloat(i);
		public static implicit operator nfloat(long i) => new nfloat(i);
		public static implicit operator double(nfloat n) => n.v;
		public static explicit operator float(nfloat n) => (float)n.v;
		public static explicit operator int(nfloat n) => (int)n.v;
		public static nfloat operator +(nfloat a, nfloat b) => a.v + b.v;
		public static nfloat operator -(nfloat a, nfloat b) => a.v - b.v;
		public static nfloat operator *(nfloat a, nfloat b) => a.v * b.v;
		public static nfloat operator /(nfloat a, nfloat b) => a.v / b.v;
		public static nfloat operator -(nfloat a) => -a.v;
		public static bool operator ==(nfloat a, nfloat b) => a.v == b.v;
		public static bool operator !=(nfloat a, nfloat b) => a.v != b.v;
		public static bool operator <(nfloat a, nfloat b) => a.v < b.v;
		public static bool operator >(nfloat a, nfloat b) => a.v > b.v;
		public static bool operator <=(nfloat a, nfloat b) => a.v <= b.v;
		public static bool operator >=(nfloat a, nfloat b) => a.v >= b.v;
		public int CompareTo(nfloat other) => v.CompareTo(other.v);
		public bool Equals(nfloat other) => v == other.v;
		public override bool Equals(object obj) => obj is nfloat n && n.v == v;
		public override int GetHashCode() => v.GetHashCode();
		public override string ToString() => v.ToString();
	}
}

namespace CoreGraphics
{
	public struct CGPoint
	{
		public nfloat X, Y;
		public CGPoint(nfloat x, nfloat y) { X = x; Y = y; }
		public static readonly CGPoint Empty;
	}

	public struct CGSize
	{
		public nfloat Width, Height;
		public CGSize(nfloat width, nfloat height) { Width = width; Height = height; }
		public static readonly CGSize Empty;
	}

	public struct CGRect
	{
		public nfloat X, Y, Width, Height;
		public CGRect(nfloat x, nfloat y, nfloat width, nfloat height) { X = x; Y = y; Width = width; Height = height; }
		public CGRect(CGPoint location, CGSize size) : this(location.X, location.Y, size.Width, size.Height) { }
		public static readonly CGRect Empty;
		public CGPoint Location => new CGPoint(X, Y);
		public CGSize Size => new CGSize(Width, Height);
		public nfloat Left => X;
		public nfloat Top => Y;
		public nfloat Right => X + Width;
		public nfloat Bottom => Y + Height;
		public nfloat GetMidX() => X + Width / 2;
		public nfloat GetMidY() => Y + Height / 2;
	}
}
