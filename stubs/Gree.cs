// Stand-in for the Gree platform SDK (sign-in, wallet, widget, dashboard): local only, no network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Gree
{
	public class PaymentItem
	{
		public string itemId;
		public string itemName;
		public double unitPrice;
		public int quantity;
		public string imageUrl;
		public string description;

		public PaymentItem(string itemId, string itemName, double unitPrice, int quantity, string imageUrl, string description)
		{
			this.itemId = itemId;
			this.itemName = itemName;
			this.unitPrice = unitPrice;
			this.quantity = quantity;
			this.imageUrl = imageUrl;
			this.description = description;
		}
	}

	public class User
	{
		public string id;
	}

	public enum WidgetPosition { TOP_LEFT, BottomLeft }

	public static class Authorizer
	{
		internal static User user;

		public static bool IsAuthorized() => user != null;

		public static void Login(Action<User> onLogin)
		{
			// Signs in at once with one reused local user and calls back synchronously, unlike the
			// Gree SDK, which signs in through its service.
			if (user == null)
				user = new User { id = "local" };
			onLogin(user);
		}
	}

	public static class Widget
	{
		public static bool shown;
		public static WidgetPosition position;
		public static bool expandable;
		public static bool flag;

		public static void Show(WidgetPosition position, bool expandable, bool flag)
		{
			shown = true;
			Widget.position = position;
			Widget.expandable = expandable;
			Widget.flag = flag;
			Debug.Log("Gree widget shown at " + position + " expandable=" + expandable + " flag=" + flag);
		}
	}

	public static class Dashboard
	{
		public static Hashtable launched;

		public static void Launch(Hashtable parameters)
		{
			launched = parameters;
			var pairs = parameters.Cast<DictionaryEntry>().Select(e => e.Key + "=" + e.Value);
			Debug.Log("Gree dashboard launched: " + string.Join(", ", pairs));
		}
	}

	public static class Wallet
	{
		// Only a test sets this (the library grants InternalsVisibleTo to the test assembly alone).
		internal static string nextPaymentId;

		public static void RequestPayment(List<PaymentItem> items, string message, string callbackUrl, Action<string> onSuccess, Action<string> onFailure, Action onOpened, Action onClosed)
		{
			string list = string.Join(", ", items.Select(i => i.itemId + " x" + i.quantity));
			// Pays only if nextPaymentId was set, and only once; all callbacks run synchronously
			// with no payment screen, unlike the Gree wallet.
			string id = nextPaymentId;
			nextPaymentId = null;
			onOpened();
			if (id != null)
			{
				Debug.Log("Gree payment request (" + list + "): paid, id " + id);
				onSuccess(id);
			}
			else
			{
				Debug.Log("Gree payment request (" + list + "): not paid");
				onFailure("payment not completed");
			}
			onClosed();
		}
	}
}
