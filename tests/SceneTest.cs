using System.Collections.Generic;
using UnityEngine;

// The stand-ins keep static state, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts a fresh app: saved prefs, then the example's scene, started as the engine starts it.
public abstract class SceneTest
{
	protected fc_ui hud => Scene.hud;
	protected fc_ui_menu_main menu => Scene.menu;
	protected fc_mainloop mainloop => Scene.mainloop;

	protected void Start(params (string key, object value)[] prefs) => StartWith(null, prefs);

	/// setup changes the built scene before the engine starts it
	protected void StartWith(System.Action setup, params (string key, object value)[] prefs)
	{
		Host.Reset();
		Gree.Authorizer.user = null;
		Gree.Wallet.nextPaymentId = null;
		FlurryAndroid.events.Clear();
		fc_ui_menu_main.activePage = 0;
		fc_ui_menu_main.introShown = false;
		foreach (var (key, value) in prefs)
		{
			if (value is float f) PlayerPrefs.SetFloat(key, f);
			else PlayerPrefs.SetInt(key, (int)value);
		}
		Scene.Build();
		setup?.Invoke();
		Host.StartScene();
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Scene.Do(line);
	}

	protected static bool Shows(GameObject go) => go.active && go.renderer.enabled;
}
