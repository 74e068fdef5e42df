// Stand-in for the Facebook SDK (sign-in and wall posts). No network: a login succeeds as if the user
// accepted, and a post prints its text.
using System;

public static class FB
{
	public static bool IsLoggedIn;

	public static void Init(Action onInitComplete) { onInitComplete(); }

	public static void Login(string permissions, Action onLoginComplete)
	{
		IsLoggedIn = true;
		onLoginComplete();
	}

	public static void Feed(string text) { Console.WriteLine("FB: posted on the wall: " + text); }
}
