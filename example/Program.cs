// Host example: does the directory admin console's part for a new-object wizard, no more. It
// builds the wizard's display info, initializes the wizard extension registered for the class,
// hands it the new object in memory, shows its pages, and on Finish has the pages write into the
// new object, then prints the object's attributes and the wizard's summary.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LordeTo.Install;
using LordeTo.Native;
using LordeTo.UI;

namespace LordeTo.Example
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: LordeTo.Example.exe CLASS CONTAINER-DN [NAME]");
				return 2;
			}
			var className = args[0];
			var container = args[1];
			var name = args.Length > 2 ? args[2] : "New object";

			var extensionType = typeof(WizardExtensionBase).Assembly.GetTypes().FirstOrDefault(t =>
				typeof(WizardExtensionBase).IsAssignableFrom(t) && !t.IsAbstract &&
				((ADRegisterAttribute)Attribute.GetCustomAttribute(t, typeof(ADRegisterAttribute)))?.ObjectName == className);
			if (extensionType == null)
			{
				Console.Error.WriteLine("no new-object wizard extension for class " + className);
				return 2;
			}
			var extension = (WizardExtensionBase)Activator.CreateInstance(extensionType);
			var classDisplayName = ((ADRegisterAttribute)Attribute.GetCustomAttribute(extensionType, typeof(ADRegisterAttribute))).ClassDisplayName ?? className;

			var dispInfo = new DSA_NEWOBJ_DISPINFO
			{
				dwSize = (uint)Marshal.SizeOf(typeof(DSA_NEWOBJ_DISPINFO)),
				lpszWizTitle = "New Object - " + classDisplayName,
				lpszContDisplayName = container,
			};
			var pDispInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DSA_NEWOBJ_DISPINFO)));
			Marshal.StructureToPtr(dispInfo, pDispInfo, false);
			extension.Initialize(IntPtr.Zero, IntPtr.Zero, className, null, pDispInfo);

			var newObject = new NewObject("CN=" + name, container);
			typeof(WizardExtensionBase).GetMethod("SetObject").Invoke(extension, new[] { newObject.GetTransparentProxy() });

			var form = new Form { Text = dispInfo.lpszWizTitle, Width = 440, Height = 520 };
			var tabs = new TabControl { Dock = DockStyle.Fill };
			foreach (var wrapper in extension.CreateWrappers())
			{
				var page = wrapper.CreatePage();
				page.Dock = DockStyle.Fill;
				var tab = new TabPage(wrapper.Title);
				tab.Controls.Add(page);
				tabs.TabPages.Add(tab);
			}
			var finish = new Button { Text = "Finish", Dock = DockStyle.Bottom };
			finish.Click += (sender, e) =>
			{
				extension.WriteData(form.Handle, DSA_NEWOBJ_CTX.PRECOMMIT);
				Console.WriteLine(newObject.get_ADsPath());
				foreach (var attribute in newObject.Attributes)
					Console.WriteLine("  {0} = {1}", attribute.Key, attribute.Value is object[] values ? string.Join("; ", values) : attribute.Value);
				string summary;
				extension.GetSummaryInfo(out summary);
				Console.WriteLine("Summary:" + summary.Replace("\n", Environment.NewLine + "  "));
				form.Close();
			};
			form.Controls.Add(tabs);
			form.Controls.Add(finish);
			Application.Run(form);
			return 0;
		}
	}

	/// <summary>
	/// The new object, held in memory as the console holds it until it is committed, and handed
	/// to the extension as its IADs (the extension's own embedded declaration of it).
	/// </summary>
	public class NewObject : RealProxy
	{
		public readonly SortedDictionary<string, object> Attributes = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		private readonly string _name;
		private readonly string _container;

		public NewObject(string name, string container)
			: base(typeof(WizardExtensionBase).Assembly.GetType("ActiveDs.IADs"))
		{
			_name = name;
			_container = container;
		}

		public string get_Name() => _name;
		public string get_ADsPath() => "LDAP://" + _name + "," + _container;
		public string get_Parent() => "LDAP://" + _container;

		public object Get(string bstrName)
		{
			object value;
			if (!Attributes.TryGetValue(bstrName, out value))
				throw new COMException("The directory property cannot be found in the cache.", unchecked((int)0x8000500D));
			return value;
		}

		public void Put(string bstrName, object vProp)
		{
			if (vProp == null)
				Attributes.Remove(bstrName);
			else
				Attributes[bstrName] = vProp;
		}

		public override IMessage Invoke(IMessage msg)
		{
			var call = (IMethodCallMessage)msg;
			try
			{
				var result = GetType().GetMethod(call.MethodName).Invoke(this, call.Args);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
			catch (TargetInvocationException e)
			{
				return new ReturnMessage(e.InnerException, call);
			}
		}
	}
}
