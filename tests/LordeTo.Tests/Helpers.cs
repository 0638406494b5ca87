/*
 * Test support. FakeData keeps each selected object as a dictionary of attribute values and
 * records every write. UITest finds controls by name or type, shows pages on forms, types with
 * focus changes and answers modal dialogs from a timer. The views from IndividualDatas share the
 * parent's dictionaries and Written list, so writes made through them show up in the parent. Tests
 * in this assembly run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LordeTo.Tests
{
	/// <summary>
	/// Directory objects in memory: values compare as the directory's do, writes are recorded.
	/// </summary>
	public class FakeData : Data
	{
		/// <summary>
		/// One dictionary per selected object; the count decides Kind, Name and Parent.
		/// </summary>
		public readonly List<Dictionary<string, object>> Objects;
		public readonly List<string> Written;
		public int Saves;
		private readonly string _name;
		private readonly string _parent;

		public FakeData(string name, string parent, params Dictionary<string, object>[] objects)
			: this(name, parent, objects.ToList(), new List<string>())
		{
		}

		private FakeData(string name, string parent, List<Dictionary<string, object>> objects, List<string> written)
		{
			_name = name;
			_parent = parent;
			Objects = objects;
			Written = written;
		}

		/// <summary>
		/// Takes alternating names and values: Object("a", 1, "b", 2) gives {a:1, b:2}. An odd
		/// count throws at pairs[i + 1].
		/// </summary>
		public static Dictionary<string, object> Object(params object[] pairs)
		{
			var values = new Dictionary<string, object>();
			for (var i = 0; i < pairs.Length; i += 2)
				values[(string)pairs[i]] = pairs[i + 1];
			return values;
		}

		public override string Name => Objects.Count == 1 ? _name : null;
		public override string Parent => Objects.Count == 1 ? _parent : null;
		public override string Path => null;
		public override DataKind Kind => Objects.Count == 0 ? DataKind.Empty : Objects.Count == 1 ? DataKind.Single : DataKind.Multi;
		public override IEnumerable<Data> IndividualDatas => Objects.Select(o => new FakeData(_name, _parent, new List<Dictionary<string, object>> { o }, Written));
		public override void Dispose() { }
		public override void Save() { Saves++; }

		public override Value GetValue(string propertyName)
		{
			// A missing attribute counts as null. Values compare with Equals, so 1 and 0 give
			// Conflict, and two separate arrays compare by reference. With no objects, or when all
			// lack the attribute, the result is Valid(null).
			var values = Objects.Select(o => o.TryGetValue(propertyName, out var v) ? v : null).ToList();
			if (values.Skip(1).Any(v => !Equals(v, values[0])))
				return Value.Conflict();
			return Value.Valid(values.FirstOrDefault());
		}

		public override void SetValue(string propertyName, object value)
		{
			// The name is recorded once per call, before the loop. Null or "" removes the
			// attribute from each object instead of storing it.
			Written.Add(propertyName);
			foreach (var o in Objects)
				if (value == null || value as string == "")
					o.Remove(propertyName);
				else
					o[propertyName] = value;
		}
	}

	public static class UITest
	{
		public static T Find<T>(this Control root, string name) where T : Control
		{
			// Searches all descendants. Single throws when the name is missing or matches more
			// than one control.
			return (T)root.Controls.Find(name, true).Single();
		}

		public static T Find<T>(this Control root) where T : Control
		{
			return root.GetControlsOfType<T>().First();
		}

		/// <summary>
		/// Shows the page on a form, as a sheet does, and hands it the data.
		/// </summary>
		public static T Show<T>(Data data) where T : PropertyPageBase, new()
		{
			// The form is shown before the data is set, so the page's controls have handles when
			// they bind.
			var page = new T { Dock = DockStyle.Fill };
			var form = new Form { Width = 600, Height = 600 };
			form.Controls.Add(page);
			form.Show();
			page.Data = data;
			return page;
		}

		/// <summary>
		/// Types into a text box as a user does, then moves the focus on to another control.
		/// </summary>
		public static void Type(TextBox textBox, string text, Control next)
		{
			// Activating the form and pumping messages lets the focus change take effect. Moving
			// on to the next control then makes the typed text be validated.
			textBox.FindForm().Activate();
			textBox.Focus();
			Application.DoEvents();
			textBox.Text = text;
			next.Focus();
			Application.DoEvents();
		}

		/// <summary>
		/// Answers the next modal dialog of type T once it is open.
		/// </summary>
		public static void Answer<T>(Action<T> answer) where T : Form
		{
			// Polls every 50 ms. The timer disposes itself at the first visible T, so it answers
			// once, from inside that dialog's modal loop.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form == null)
					return;
				timer.Dispose();
				answer(form);
			};
			timer.Start();
		}
	}
}
