/*
 * Loads four library assemblies embedded as resources, keyed by full name, before Main runs, and
 * answers later assembly lookups from the same resources. Main sets up Windows Forms, then RunCode
 * registers those assemblies as standard plugins, configures a script engine and runs a script
 * file stored in the entry assembly. The shared dictionary links the static constructor, the
 * resolve handler and RunCode.
 */
using System;
using System.Windows.Forms;
using Produire;
using Produire.TypeModel;
using System.Collections.Generic;
using System.Reflection;

partial class MainClass {
	private static ScriptEngine se;
	public static Dictionary<string,Assembly> list=new Dictionary<string,Assembly>();
	static System.Resources.ResourceManager rm = new System.Resources.ResourceManager("キャラ追加.PApplication", typeof(MainClass).Assembly);

	/// <summary>
	/// Setting the entry to null before loading means a name that fails, or that re-enters this
	/// handler during the load, is not tried again and resolves to null. The result is stored under
	/// the loaded assembly's FullName, so if that differs from the requested name, the requested
	/// key still returns null.
	/// </summary>
	static Assembly Resolve(object sender, ResolveEventArgs args) {
		string an=args.Name;
		if(!list.ContainsKey(an)) {
			list[an]=null;
			try {
				Assembly a=Assembly.Load((byte[])rm.GetObject(an));
				list[a.FullName]=a;
			} catch {}
		}
		return list[an];
	}

	internal void RunCode(string[] Arguments) {
		MainClass.list=PluginManager.GetResourceAssemblies(MainClass.list);
		// From here the resolver is detached, so later unresolved names are no longer looked up in
		// this class's resources.
		AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Resolve);
		PluginManager.LoadBaseLibrary();
		PluginManager pluginManager=new PluginManager();
		// These keys must match the full names stored by the static constructor, or the lookup of a
		// missing entry throws.
		pluginManager.LoadAsStandard(list["utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"utopiat.Host.dll");
		pluginManager.LoadAsStandard(list["Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"Produire.Core.dll");
		pluginManager.LoadAsStandard(list["utopiat.Control, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"utopiat.Control.dll");
		pluginManager.LoadAsStandard(list["Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"],"Produire.WinControl.dll");
		Assembly mainAssembly=Assembly.GetEntryAssembly();
		
		ScriptEngine.SetMessageNotifierName("Produire.CoreLibrary.WinFormMessageNotifier, Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11");
		MainClass.se=new ScriptEngine();
		se.ApplicationArguments=Arguments;
		se.SetDreamer();
		se.SetInvokeControl();
		// A null result skips running without any message.
		ProduireFile file=ProduireFile.Load(mainAssembly,"キャラ追加","キャラクターインストーラー.rdrx");
		if(file!=null) se.Run(file,pluginManager);
	}
	/// <summary>
	/// The exception handler is attached before the loads, so it is already in place if one of them
	/// throws.
	/// </summary>
	static MainClass() {
		AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(HandleException);
		Assembly a;
		a=Assembly.Load((byte[])rm.GetObject("utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName]=a;
		a=Assembly.Load((byte[])rm.GetObject("Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName]=a;
		a=Assembly.Load((byte[])rm.GetObject("utopiat.Control, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName]=a;
		a=Assembly.Load((byte[])rm.GetObject("Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName]=a;
		AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Resolve);
	}

	/// <summary>
	/// Only shows the exception text; the runtime still ends the process afterward.
	/// </summary>
	static void HandleException(object sender, UnhandledExceptionEventArgs e) {
		MessageBox.Show(e.ExceptionObject.ToString(),"キャラ追加");
	}
	
	[STAThread]
	public static void Main(string[] Arguments) {
		// These settings must come before any form or control is created.
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		RuntimeHelper.InitApp();
		MainClass mainCode=new MainClass();
		mainCode.RunCode(Arguments);
	}
}
