// Stand-in for the Produire runtime's core: it runs no Produire, it shows the script and its arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
[assembly: AssemblyVersion("0.1.0.0")]

namespace Produire {
	public interface IMessageNotifier {
		void Show(string text,string title);
	}

	public static class RuntimeHelper {
		public static void InitApp() {}
	}

	public class ProduireFile {
		internal string Name,Text;
		public static ProduireFile Load(Assembly a,string ns,string fileName) {
			Stream s=a.GetManifestResourceStream(ns+"."+fileName);
			if(s==null) return null;
			return new ProduireFile{Name=fileName,Text=new StreamReader(s).ReadToEnd().TrimEnd()};
		}
	}

	public class ScriptEngine {
		static string notifierName;
		public string[] ApplicationArguments;
		public static void SetMessageNotifierName(string name) {
			notifierName=name;
		}
		public void SetDreamer() {}
		public void SetInvokeControl() {}
		public void Run(ProduireFile file,Produire.TypeModel.PluginManager plugins) {
			string text=file.Text;
			if(ApplicationArguments.Length>0) text+="\n"+string.Join(" ",ApplicationArguments);
			((IMessageNotifier)Activator.CreateInstance(Type.GetType(notifierName,true))).Show(text,file.Name);
		}
	}
}

namespace Produire.TypeModel {
	public class PluginManager {
		public static Dictionary<string,Assembly> GetResourceAssemblies(Dictionary<string,Assembly> list) {
			Assembly main=Assembly.GetEntryAssembly();
			foreach(string r in main.GetManifestResourceNames()) {
				if(!r.EndsWith(".PApplication.resources")) continue;
				foreach(DictionaryEntry e in new ResourceReader(main.GetManifestResourceStream(r))) list[(string)e.Key]=Assembly.Load((byte[])e.Value);
			}
			AppDomain.CurrentDomain.AssemblyResolve+=(sender,args)=>list.ContainsKey(args.Name) ? list[args.Name] : null;
			return list;
		}
		public static void LoadBaseLibrary() {}
		public void LoadAsStandard(Assembly a,string fileName) {}
	}
}
