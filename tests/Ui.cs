using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Windows Forms under Mono are not to be driven from two threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Solririo.Tests
{
	/// <summary>
	/// Drives the program's windows as a user would: finds a control by its name, and raises
	/// the handler behind a click.
	/// </summary>
	static class Ui
	{
		/// <summary>
		/// Searches nested controls too. Single throws when the name matches none or more than one.
		/// </summary>
		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true).Single();
		}

		/// <summary>Calls a window's (or control's) event handler, as a click on it would.</summary>
		public static void Click(object target, string handler)
		{
			// Handlers may be private, so both visibilities are searched.
			MethodInfo m = target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			// The target stands in as sender, and the event args are null; a handler that reads
			// them will throw.
			m.Invoke(target, new object[] { target, null });
		}

		public static void Apply(Solririo.PRPExplorer.UruObjectProperties w)
		{
			Click(w, "cmdApply_Click");
		}

		/// <summary>Clicks a button, closes the message boxes the click shows, and counts them.</summary>
		public static int ClickAnsweringMessages(Button button)
		{
			return AnsweringMessages(button.PerformClick);
		}

		/// <summary>Runs a step, cancels the dialogs and closes the message boxes it shows; counts the messages.</summary>
		public static int AnsweringMessages(System.Action step)
		{
			int shown = 0;
			// A Forms timer ticks on the UI thread. It fires during the step only while a modal
			// dialog runs its own message loop.
			Timer answer = new Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					// Every modal form is closed, but only message boxes are counted.
					box.Close();
					if (box.GetType().Name == "MessageBoxForm")
						shown++;
				}
			};
			answer.Start();
			try
			{
				step();
			}
			finally
			{
				// Stopped even when the step throws, so no later test has its dialogs closed by
				// this timer.
				answer.Stop();
			}
			return shown;
		}

		public static object Field(object target, string name)
		{
			// Only fields of the runtime type are found; a private field of a base class gives
			// null and then a NullReferenceException.
			return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}
	}
}
