using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using mp3_shuffleman;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ShuffleMan.Tests
{
	/// <summary>
	/// Drives Form1 as a user does: a clean registry key, a source folder holding a.mp3, b.mp3,
	/// c.mp3 and sub/d.mp3, an empty destination, and dialogs answered from a timer.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected const string Root = @"Software\CalnoDor\ShuffleMan";
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "shuffleman-" + Guid.NewGuid().ToString("N"));
		protected readonly string src, dest;
		protected Form1 form;

		protected FormTest()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\CalnoDor", false);
			src = Path.Combine(dir, "src");
			dest = Path.Combine(dir, "dest");
			Directory.CreateDirectory(Path.Combine(src, "sub"));
			Directory.CreateDirectory(dest);
			foreach(string name in new[] { "a.mp3", "b.mp3", "c.mp3", "sub/d.mp3" })
				File.WriteAllText(Path.Combine(src, name), name);
		}

		public void Dispose()
		{
			foreach(Timer timer in answers)
				timer.Dispose();
			Close();
			Directory.Delete(dir, true);
		}

		/// <summary>The profile key: Default, or "\Name" for another list.</summary>
		protected RegistryKey Key(string list = "")
		{
			return Registry.CurrentUser.CreateSubKey(Root + list);
		}

		/// <summary>Seeds the Default profile with src and dest, then the name/value pairs given.</summary>
		protected void Seed(params string[] pairs)
		{
			RegistryKey key = Key();
			key.SetValue("source", src);
			key.SetValue("dest", dest);
			for(int i = 0; i < pairs.Length; i += 2)
				key.SetValue(pairs[i], pairs[i + 1]);
		}

		protected Form1 Open()
		{
			form = new Form1();
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>Closes the window as the user does, which runs Form1_Closed.</summary>
		protected void Close()
		{
			if(null == form)
				return;
			form.Close();
			form.Dispose();
			form = null;
			Application.DoEvents();
		}

		protected T F<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>Clicks a button, showing its tab first; a watchdog fails a run that never ends.</summary>
		protected void Click(string button)
		{
			Button b = F<Button>(button);
			if(b.Parent is TabPage)
				F<TabControl>("tabControl1").SelectedTab = (TabPage)b.Parent;
			DateTime deadline = DateTime.Now.AddSeconds(20);
			Timer watchdog = new Timer { Interval = 500 };
			watchdog.Tick += (s, e) => { if(DateTime.Now > deadline) { watchdog.Stop(); throw new TimeoutException(button + " never ended"); } };
			watchdog.Start();
			try
			{
				b.PerformClick();
			}
			finally
			{
				watchdog.Dispose();
			}
		}

		/// <summary>
		/// Answers the next dialog: handler gets the open dialog and returns true once done with it.
		/// </summary>
		protected void Answer(Func<Form, bool> handler)
		{
			Timer timer = new Timer { Interval = 100 };
			answers.Add(timer);
			timer.Tick += (s, e) =>
			{
				foreach(Form open in Application.OpenForms)
					if(open != form && open.Visible && handler(open))
					{
						timer.Dispose();
						return;
					}
			};
			timer.Start();
		}

		/// <summary>Answers the next message box with result and keeps its text in Said.</summary>
		protected void AnswerBox(DialogResult result)
		{
			Answer(box =>
			{
				if("MessageBoxForm" != box.GetType().Name)
					return false;
				Said.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
				box.DialogResult = result;
				return true;
			});
		}

		/// <summary>Types name into the next Extensions or ShuffleList dialog and presses OK, or Cancel for null.</summary>
		protected void AnswerName(string name)
		{
			Answer(dialog =>
			{
				if(!(dialog is Extensions))
					return false;
				if(null != name)
					dialog.Controls["txtBoxName"].Text = name;
				((Button)dialog.Controls[null == name ? "btnCancel" : "btnOK"]).PerformClick();
				return true;
			});
		}

		/// <summary>Raises a control's event as a user's action does, through its On method.</summary>
		protected static void Raise(Control control, string method)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
		}

		protected readonly List<string> Said = new List<string>();
		private readonly List<Timer> answers = new List<Timer>();

		/// <summary>Every line of the Status tab, nested lines included.</summary>
		protected List<string> Status()
		{
			List<string> lines = new List<string>();
			Walk(F<TreeView>("tvStatus").Nodes, node => lines.Add(node.Text));
			return lines;
		}

		protected static void Walk(TreeNodeCollection nodes, Action<TreeNode> action)
		{
			foreach(TreeNode node in nodes)
			{
				action(node);
				Walk(node.Nodes, action);
			}
		}

		protected TreeNode Node(string tree, string text)
		{
			TreeNode found = null;
			Walk(F<TreeView>(tree).Nodes, node => { if(node.Text == text && null == found) found = node; });
			return found;
		}

		/// <summary>The files in the destination, relative to it, in order.</summary>
		protected string[] Copied()
		{
			return Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Select(f => f.Substring(dest.Length + 1)).OrderBy(f => f).ToArray();
		}

		protected string Value(string name, string list = "")
		{
			return (string)Key(list).GetValue(name);
		}
	}
}
