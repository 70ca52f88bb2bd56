// The example: the host's part. UnityHost builds the scene, then runs each demo below in turn,
// one line each.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		UnityHost.Run(args, new Action[] {
			UnityHost.ShowScene,
			PrefsDemo.Run,
			EffectPackDemo.Run,
			Example.Battle.BattleDemo.Run,
		});
	}
}
