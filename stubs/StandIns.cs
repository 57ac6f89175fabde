// The record of the stand-ins for services that are not rebuilt here (billing, ads, sign-in,
// achievements, opened addresses): each request is printed as it happens and kept in order.
using System;
using System.Collections.Generic;

public static class StandIns
{
	public static readonly List<string> log = new List<string>();

	public static void Record(string request)
	{
		log.Add(request);
		Console.WriteLine(request);
	}
}
