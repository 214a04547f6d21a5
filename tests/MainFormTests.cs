/*
 * Tests drive the running program through its controls. ProgramFixture starts the entry point on a
 * background STA thread and waits for a visible MainForm. All the MainFormTests share that one
 * form and read or change it only through Invoke on its thread. PullingTheAdapterOutAndBackIsShown
 * signals the adapter process and polls the status label until it changes. ProgramTests starts the
 * program as a separate mono process and closes it with an X11 message sent by a python3 script.
 * It also calls the description-table reader by reflection on a MainForm whose constructor never
 * runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using EvriRex;
using Xunit;

namespace EvriRex.Tests
{
	/// <summary>
	/// Starts the program as its entry point does, on a thread of its own, from its output folder.
	/// The tests run as the child of stubs/atb-usbasp 3C 50. MainForm is never closed here, since its
	/// FormClosing ends the process; it is hidden when the tests are done.
	/// </summary>
	public class ProgramFixture : IDisposable
	{
		/// <summary>
		/// Both the fixture and ClosingTheWindowEndsTheProgram run the program from this folder.
		/// Relative reads such as i2c_table.txt resolve against the current directory, as
		/// DescriptionTableRules shows.
		/// </summary>
		public static readonly string Folder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
		public readonly MainForm Form;

		public ProgramFixture()
		{
			Directory.SetCurrentDirectory(Folder);
			// Main gets an empty argument array. A background thread does not keep the test
			// process alive, and Windows Forms needs the STA apartment.
			Thread thread = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// Only a visible MainForm counts, so the constructor returns once the form is shown,
			// not merely created.
			Form = WaitFor(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(form => form.Visible));
		}

		/// <summary>
		/// Calls found up to 300 times, 100 ms apart, so about 30 s in all. A default result such
		/// as null, false or 0 means not yet. For example, Status() == "ATB-USBasp Disconnected"
		/// keeps the loop polling while it is false. If no call succeeds, it throws
		/// TimeoutException.
		/// </summary>
		public static T WaitFor<T>(Func<T> found)
		{
			for (int i = 0; i < 300; i++)
			{
				T result = found();
				if (!Equals(result, default(T)))
				{
					return result;
				}
				Thread.Sleep(100);
			}
			throw new TimeoutException();
		}

		public T OnUi<T>(Func<T> call)
		{
			// Invoke runs call on the form's UI thread and blocks until it returns; the object it
			// returns is cast back to T.
			return (T) Form.Invoke(call);
		}

		public Control Find(string name)
		{
			// Searches nested controls too. The indexer throws if no control has that name.
			return Form.Controls.Find(name, true)[0];
		}

		public string Status()
		{
			return OnUi(() => ((StatusStrip) Find("statusStrip")).Items["toolStripStatusLabelATBUSBaspStatus"].Text);
		}

		public void Dispose()
		{
			OnUi(() => { Form.Hide(); return 0; });
		}
	}

	public class MainFormTests : IClassFixture<ProgramFixture>
	{
		readonly ProgramFixture program;

		public MainFormTests(ProgramFixture program)
		{
			this.program = program;
		}

		[Fact]
		public void StartFindsTheAdapter()
		{
			Assert.Equal("ATB-USBasp Connected", program.Status());
			Assert.True(program.OnUi(() => program.Find("buttonScan").Enabled));
		}

		[Fact]
		public void ScanListsTheDevicesOnTheBus()
		{
			// BeginInvoke is used because the click opens a modal message box. Invoke would block
			// this thread until the box closed, so the wait below could never run.
			program.Form.BeginInvoke(new Action(() => ((Button) program.Find("buttonScan")).PerformClick()));
			// The box is matched by type name and its text is read from a private field, so this
			// depends on that message box class's internals.
			Form messageBox = ProgramFixture.WaitFor(() => program.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm" && form.Visible)));
			string message = program.OnUi(() => (string) messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(messageBox));
			program.OnUi(() => { messageBox.Close(); return 0; });

			Assert.Equal("Found I2C devices: 2.", message);
			string[][] rows = program.OnUi(() => ((ListView) program.Find("listViewI2CDevices")).Items.Cast<ListViewItem>()
				.Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray()).ToArray());
			Assert.Equal(new[] {
				new[] { "1", "0x3C (60)", "0x78 (120)", "SSD1306, SH1106 OLED display, PCF8574A I/O expander" },
				new[] { "2", "0x50 (80)", "0xA0 (160)", "24Cxx EEPROM" } }, rows);
		}

		[Fact]
		public void TrackBarShowsTheSclClock()
		{
			Assert.Equal("100", program.OnUi(() =>
			{
				((TrackBar) program.Find("trackBarI2CSpeed")).Value = 100;
				return program.Find("labelSCLSpeed").Text;
			}));
		}

		[Fact]
		public void PullingTheAdapterOutAndBackIsShown()
		{
			string adapter = Environment.GetEnvironmentVariable("ATB_USBASP_PID");
			// SIGUSR1 goes to the process whose id is in ATB_USBASP_PID. The UI then notices on
			// its own, so the test polls rather than asserting at once.
			Process.Start("kill", "-USR1 " + adapter).WaitForExit();
			ProgramFixture.WaitFor(() => program.Status() == "ATB-USBasp Disconnected");
			Assert.False(program.OnUi(() => program.Find("buttonScan").Enabled));

			Process.Start("kill", "-USR2 " + adapter).WaitForExit();
			ProgramFixture.WaitFor(() => program.Status() == "ATB-USBasp Connected");
			Assert.True(program.OnUi(() => program.Find("buttonScan").Enabled));
		}
	}

	public class ProgramTests
	{
		/// <summary>
		/// Sends WM_DELETE_WINDOW, as a window manager does, to the shown window that has a title.
		/// </summary>
		const string CLOSE_WINDOW = @"
import time
from Xlib import display, X, protocol
d = display.Display()
delete, protocols = d.intern_atom('WM_DELETE_WINDOW'), d.intern_atom('WM_PROTOCOLS')
for _ in range(300):
    for w in d.screen().root.query_tree().children:
        if w.get_attributes().map_state == X.IsViewable and w.get_wm_name() and delete in (w.get_wm_protocols() or []):
            w.send_event(protocol.event.ClientMessage(window=w, client_type=protocols, data=(32, [delete, X.CurrentTime, 0, 0, 0])))
            d.flush()
            raise SystemExit(0)
    time.sleep(0.1)
raise SystemExit(1)
";

		[Fact]
		public void ClosingTheWindowEndsTheProgram()
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "EvriRex.exe");
			start.WorkingDirectory = ProgramFixture.Folder;
			start.UseShellExecute = false;
			using (Process program = Process.Start(start))
			{
				ProcessStartInfo close = new ProcessStartInfo("/usr/bin/python3", "-");
				close.UseShellExecute = false;
				close.RedirectStandardInput = true;
				Process closer = Process.Start(close);
				closer.StandardInput.Write(CLOSE_WINDOW);
				closer.StandardInput.Close();
				closer.WaitForExit();

				// Exit code 0 means the script found a viewable, titled window that accepts
				// WM_DELETE_WINDOW and sent it the message. Exit code 1 means it gave up after 300
				// tries.
				Assert.Equal(0, closer.ExitCode);
				Assert.True(program.WaitForExit(20000));
				Assert.Equal(0, program.ExitCode);
			}
		}

		[Fact]
		public void DescriptionTableRules()
		{
			// No constructor runs, so there is no window and no USB access. The list field must
			// therefore be created by hand.
			MainForm form = (MainForm) FormatterServices.GetUninitializedObject(typeof(MainForm));
			FieldInfo list = typeof(MainForm).GetField("listI2CDeviceDescriptions", BindingFlags.Instance | BindingFlags.NonPublic);
			list.SetValue(form, Activator.CreateInstance(list.FieldType));
			Func<bool> read = () => (bool) typeof(MainForm).GetMethod("readI2CDeviceDescriptionFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			Func<byte, string> describe = address => (string) typeof(MainForm).GetMethod("CheckI2CDeviceDescription", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { address });
			FieldInfo loaded = typeof(MainForm).GetField("I2CDescriptionInfo", BindingFlags.Instance | BindingFlags.NonPublic);
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			string previous = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(folder);
			try
			{
				// With no table, nothing is loaded and every description is empty.
				Assert.False(read());
				Assert.Equal("", describe(0x3C));

				// Expected: the line with unparsable hex is skipped, the first of two lines for 3C
				// wins, and both 50 (address only) and the absent 20 give an empty or null
				// description.
				File.WriteAllLines("i2c_table.txt", new[] { "ZZ bad hex", "3C first", "3C second", "50" });
				// The uninitialized form holds false in I2CDescriptionInfo, so the loader's result
				// is stored there by hand before the lookups.
				loaded.SetValue(form, read());
				Assert.True((bool) loaded.GetValue(form));
				Assert.Equal("first", describe(0x3C));
				Assert.True(string.IsNullOrEmpty(describe(0x50)));
				Assert.True(string.IsNullOrEmpty(describe(0x20)));
			}
			finally
			{
				// Restores the working directory before the delete, so later tests in the process
				// do not run inside a removed folder.
				Directory.SetCurrentDirectory(previous);
				Directory.Delete(folder, true);
			}
		}
	}
}
