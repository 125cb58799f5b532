using System;

public class BufferTool
{
	/// <summary>
	/// Copies count bytes from src at srcOffset into dst at dstOffset.
	/// </summary>
	public static void CopyMemory(byte[] dst, int dstOffset, byte[] src, int srcOffset, int count)
	{
		Array.Copy(src, srcOffset, dst, dstOffset, count);
	}
}
