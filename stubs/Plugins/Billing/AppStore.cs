// Stands in for the device app store's in-app billing service. The purchase check stays in force: every
// purchase and restore is declined ("payment declined") unless a test's own call set PayForTests. The host
// program never sets it. Requests are recorded in EngineHost.Records as "Purchase <id> <paid|declined>".
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
	public static class AppStore
	{
		/// <summary>Only tests set this, to have the store take payment.</summary>
		public static bool PayForTests;

		static readonly List<string> bought = new List<string>();

		/// <summary>done(true, productId) when paid; done(false, "payment declined") otherwise.</summary>
		public static void Purchase(string productId, Action<bool, string> done)
		{
			EngineHost.Record("Purchase " + productId + (PayForTests ? " paid" : " declined"));
			if (!PayForTests) {
				done(false, "payment declined");
				return;
			}
			if (!bought.Contains(productId)) bought.Add(productId);
			done(true, productId);
		}

		/// <summary>done(true, ids of the products bought while paying); done(false, none) when declined.</summary>
		public static void Restore(Action<bool, string[]> done)
		{
			if (!PayForTests) done(false, new string[0]);
			else done(true, bought.ToArray());
		}
	}
}
