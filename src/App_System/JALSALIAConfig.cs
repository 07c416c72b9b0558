/*
 * Keeps a cached XML snapshot of every program from JALSALIA.ProgramLibrary.Instance, and offers
 * static insert, delete and update calls that change the library first and then raise a matching
 * event. The static constructor builds the snapshot and then subscribes its own handlers. It runs
 * before any outside code can touch a static member, so those handlers are the first subscribers
 * and rebuild the snapshot before later subscribers see the event. Every event is raised with the
 * library singleton as sender.
 */
using System.Xml.Linq;
using Program = JALSALIA.ProgramLibrary.Program;


namespace JALSALIA.Extensions
{
	public static class ProgramLibrary
	{
		public static bool Initialize = false;
		public static event UpdateEventHandler OnUpdate;
		public static event DeleteEventHandler OnDelete;
		public static event InsertEventHandler OnInsert;

		public class UpdateEventArgs : System.EventArgs
		{
			public UpdateEventArgs(Program program, XElement oldprogram)
			{
				this.Program = program;
				this.OldProgram = oldprogram;
			}
			public Program Program { get; private set; }
			public XElement OldProgram { get; private set; }
		}
		public class DeleteEventArgs : System.EventArgs
		{
			public DeleteEventArgs(XElement program) { this.Program = program; }
			public XElement Program { get; private set; }
		}
		public class InsertEventArgs : System.EventArgs
		{
			public InsertEventArgs(Program program) { this.Program = program; }
			public Program Program { get; private set; }
		}

		public delegate void UpdateEventHandler(object sender, UpdateEventArgs e);
		public delegate void DeleteEventHandler(object sender, DeleteEventArgs e);
		public delegate void InsertEventHandler(object sender, InsertEventArgs e);

		/// <summary>
		/// The null checks let a raise succeed when nothing is subscribed; the static constructor's
		/// own subscriptions mean these events are normally non-null.
		/// </summary>
		public static void OnUpdateEventHandler(ProgramLibrary.UpdateEventArgs e) { if (OnUpdate != null) OnUpdate(JALSALIA.ProgramLibrary.Instance, e); }
		public static void OnDeleteEventHandler(ProgramLibrary.DeleteEventArgs e) { if (OnDelete != null) OnDelete(JALSALIA.ProgramLibrary.Instance, e); }
		public static void OnInsertEventHandler(ProgramLibrary.InsertEventArgs e) { if (OnInsert != null) OnInsert(JALSALIA.ProgramLibrary.Instance, e); }

		private static XElement _Programs = null;
		/// <summary>
		/// Reparsing the cached element hands each caller a separate copy, so edits to the returned
		/// tree do not reach the cache.
		/// </summary>
		public static XElement Programs { get { return XElement.Parse(_Programs.ToString()); } }


		static ProgramLibrary()
		{
			UpdateData();
			OnDelete += new DeleteEventHandler(ProgramLibrary_OnDelete);
			OnInsert += new InsertEventHandler(ProgramLibrary_OnInsert);
			OnUpdate += new UpdateEventHandler(ProgramLibrary_OnUpdate);
		}

	
		private static void ProgramLibrary_OnUpdate(object sender, ProgramLibrary.UpdateEventArgs e)
		{
			UpdateData();
		}

		private static void ProgramLibrary_OnInsert(object sender, ProgramLibrary.InsertEventArgs e)
		{
			UpdateData();
		}

		private static void ProgramLibrary_OnDelete(object sender, DeleteEventArgs e)
		{
			UpdateData();
		}

		private static void UpdateData()
		{
			// Each rebuild starts from an empty Programs root, so programs removed from the
			// library disappear from the snapshot instead of piling up.
			_Programs = new XElement("Programs");
			foreach (var Program in JALSALIA.ProgramLibrary.Instance.GetPrograms())
				_Programs.Add(Program.ToXElement());
		}

		public static void InsertProgram(Program Program)
		{
			JALSALIA.ProgramLibrary.Instance.InsertProgram(Program);
			OnInsertEventHandler(new InsertEventArgs(Program));
		}
		public static void DeleteProgram(Program Program)
		{
			// The XML is taken before the delete so the event still carries the removed program's
			// state.
			var oldProgram = Program.ToXElement();
			JALSALIA.ProgramLibrary.Instance.DeleteProgram(Program);
			OnDeleteEventHandler(new DeleteEventArgs(oldProgram));
		}
		public static void UpdateProgram(Program Program)
		{
			// The stored version is read by ID before the update runs, so the event can report
			// both the new object and its previous XML.
			var oldProgram = Program.GetProgram(Program.ID);
			var _oldProgram = oldProgram.ToXElement();
			JALSALIA.ProgramLibrary.Instance.UpdateProgram(Program);
			OnUpdateEventHandler(new UpdateEventArgs(Program, _oldProgram));
		}
	}
}
