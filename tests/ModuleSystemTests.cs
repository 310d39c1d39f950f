/*
 * Checks the order in which the module system leaves and enters modules. Spy subclasses of the
 * login and item-over modules log each call before calling the base. The test writes a tiny
 * content tree to a temp folder, a Main with the panel controller, the module list and both spies,
 * and loads it through Resources.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's login and item-over modules, with each call written down before it runs.
public class LoginModuleSpy : CSLoginModuleScript
{
	public override void DoFirstRun() { ModuleSystemTests.s_Calls.Add("login enter"); base.DoFirstRun(); }
	public override void DoLastRun() { ModuleSystemTests.s_Calls.Add("login leave"); base.DoLastRun(); }
	public override void DoRun() { ModuleSystemTests.s_Calls.Add("login run"); base.DoRun(); }
}

public class ItemOverModuleSpy : CSItemOverModuleScript
{
	public override void DoFirstRun() { ModuleSystemTests.s_Calls.Add("itemover enter"); base.DoFirstRun(); }
	public override void DoLastRun() { ModuleSystemTests.s_Calls.Add("itemover leave"); base.DoLastRun(); }
	public override void DoRun() { ModuleSystemTests.s_Calls.Add("itemover run"); base.DoRun(); }
}

public class ModuleSystemTests
{
	/// <summary>
	/// Static so the spy components the engine creates can reach it; cleared at the test's start
	/// since it outlives the test.
	/// </summary>
	public static readonly List<string> s_Calls = new List<string>();

	[Fact]
	public void ChangeModuleLeavesEntersThenRuns()
	{
		Engine.Reset();
		s_Calls.Clear();
		// The same folder every run; WriteAllText overwrites the files each time.
		string root = Path.Combine(Path.GetTempPath(), "module-tests");
		Directory.CreateDirectory(Path.Combine(root, "UI"));
		File.WriteAllText(Path.Combine(root, "UI", "LoginPanel.json"), "{ \"name\": \"LoginPanel\" }");
		File.WriteAllText(Path.Combine(root, "UI", "ItemOverPanel.json"), "{ \"name\": \"ItemOverPanel\" }");
		File.WriteAllText(Path.Combine(root, "Main.json"), @"{ ""name"": ""Main"", ""components"": [
			{ ""type"": ""CSPanelControllerScript"", ""m_AttachRoot"": ""UIRoot"", ""m_LoginPanelName"": ""LoginPanel"", ""m_ItemOverPanelName"": ""ItemOverPanel"" },
			{ ""type"": ""CSModuleSystemInterface"", ""m_Modules"": [""Login"", ""ItemOver""] } ],
			""children"": [ { ""name"": ""UIRoot"" },
				{ ""name"": ""Login"", ""components"": [ { ""type"": ""LoginModuleSpy"" } ] },
				{ ""name"": ""ItemOver"", ""components"": [ { ""type"": ""ItemOverModuleSpy"" } ] } ] }");
		Engine.ContentRoot = root;
		GameObject main = (GameObject)Object.Instantiate(Resources.Load("Main"));
		Transform ui = main.transform.Find("UIRoot");

		// Start enters module 0; from then on Update runs the current module.
		Engine.Frame(0.1f);
		Assert.Equal(new[] { "login enter", "login run" }, s_Calls);
		// The panel controller put the login module's panel under UIRoot.
		Assert.Equal(new[] { "LoginPanel(Clone)" }, ui.Cast<Transform>().Select(t => t.name));

		s_Calls.Clear();
		CSModuleSystemInterface.Instance.ChangeModule(1);
		Engine.Frame(0.1f);
		// On the next frame the old module leaves, then the new one enters and runs.
		Assert.Equal(new[] { "login leave", "itemover enter", "itemover run" }, s_Calls);
		// The login panel is gone, so UIRoot holds only the item-over panel.
		Assert.Equal(new[] { "ItemOverPanel(Clone)" }, ui.Cast<Transform>().Select(t => t.name));
		Assert.Equal(1, CSModuleSystemInterface.Instance.CurrentModuleIndex());
		Assert.Same(main.transform.Find("ItemOver").gameObject, CSModuleSystemInterface.Instance.CurrentModule());
	}
}
