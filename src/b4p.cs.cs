/*
 * Runs a metro route and fare finder on a small Windows Forms screen. The constructor builds the
 * form, menus and five paged list buttons, reads line names from ShMetro.data and shows the form;
 * a one-shot timer then loads ShMetro.station into a line-by-station table and ShMetro.connect
 * into a table of transfer slots. Four button clicks, counted in var__main_mode, pick start line,
 * start station, end line and end station. The fourth click runs a search with up to two
 * intermediate lines, reads the fare from ShMetro.price and fills the result label. Numbers live
 * in fields as culture-fixed strings, with "" read as 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using Dbasic;
using Dbasic.EnhancedControls;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Text;
using System.Globalization;

namespace Dbasic
{
	public class b4p
	{
		/// <summary>
		/// Fixed en-US culture with user overrides turned off. Every number written with
		/// ToString(cul) parses back with Parse(cul) using "." as the decimal point, whatever the
		/// device's regional settings. The string-held counters and indices below rely on that
		/// round trip.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US",false);

		public CEnhancedForm mainForm;
		/// <summary>
		/// Form handed to Application.Run in the constructor; CloseProgram sets it back to null.
		/// </summary>
		public CEnhancedForm shownForm;
		public CEnhancedObject CEnhancedObject;

		public System.Drawing.Color transColor = System.Drawing.Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);

		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;

		/// <summary>
		/// Maps each sub's name to a del0, del1 or del2 delegate, filled at the start of
		/// initialize, so a sub can be found and called by its name string.
		/// </summary>
		public System.Collections.Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Every control created in initialize, keyed by its name field. ShowError walks it to
		/// pause running timers, and CloseProgram walks it to close and dispose everything. Names
		/// must be unique, because Hashtable.Add throws on a duplicate key.
		/// </summary>
		public System.Collections.Hashtable htControls = new Hashtable();

		/// <summary>
		/// Set once the program is shutting down. ShowError then returns at once without a dialog,
		/// and the constructor skips Application.Run.
		/// </summary>
		public bool quitFlag = false;
		Other Other;
		string[] localVars;

		public string dateFormat;
		public string timeFormat;

		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();

		/// <summary>
		/// Folder of the running assembly; every data file is found by Path.Combine against it.
		/// </summary>
		public string b4pdir;

		string cPPC;

		public string sender = "";

		/// <summary>
		/// Thread that ran the constructor, which is also the thread that later runs the message
		/// loop.
		/// </summary>
		public System.Threading.Thread tdRunning;

		/// <summary>
		/// Open file streams keyed by name. Every reader below uses the key "_main_c1", so each one
		/// must be closed and removed before the next Add, which throws while the key is still
		/// present. CloseProgram closes whatever is left.
		/// </summary>
		public System.Collections.Hashtable htStreams = new System.Collections.Hashtable();

		public Exception lastError;

		System.Random rnd = new Random();

		/// <summary>
		/// Program state shared by the subs. Numeric values are held as strings parsed with cul,
		/// where "" counts as 0. Arrays are typed as object, allocated in _globals and cast at each
		/// use.
		/// </summary>
		string[] var__main_args;
		CEnhancedForm __main_frmmain;
		CEnhancedPanel __main_panelresult;
		CEnhancedLabel __main_labresult;
		CEnhancedImage __main_imgresult;
		CEnhancedTimer __main_timthread;
		CEnhancedImageButton __main_imgbt5;
		CEnhancedImageButton __main_imgbt4;
		CEnhancedImageButton __main_imgbt3;
		CEnhancedImageButton __main_imgbt2;
		CEnhancedImageButton __main_imgbt1;
		CEnhancedImageButton __main_downb;
		CEnhancedImageButton __main_upb;
		CEnhancedMenu __main_mrequery;
		CEnhancedMenu __main_mnu;
		CEnhancedMenu __main_mupdate;
		CEnhancedMenu __main_mabout;
		CEnhancedMenu __main_mhotkey;
		CEnhancedMenu __main_mf2;
		CEnhancedMenu __main_mexit;
		/// <summary>
		/// Up to 32 strings that can be paged onto the five buttons: either the line names or the
		/// stations of one line.
		/// </summary>
		object var__main_screenitem;
		/// <summary>
		/// Position of the item shown on the first button; the buttons show items screenindex to
		/// screenindex + 4.
		/// </summary>
		string var__main_screenindex = "";
		/// <summary>
		/// Number of real items in screenitem; the paging handlers clamp against it.
		/// </summary>
		string var__main_screenitemcount = "";
		/// <summary>
		/// Number of line names stored in var__main_liner, which holds at most 16.
		/// </summary>
		string var__main_linercount = "";
		object var__main_liner;
		/// <summary>
		/// Station names as [line, k], for up to 16 lines of 32 stations each;
		/// var__main_staiercount holds each line's station count.
		/// </summary>
		object var__main_staier;
		object var__main_staiercount;
		/// <summary>
		/// Indexed as [slot, line]. It holds the 1-based position of a transfer slot's station on
		/// that line, and stays null when the line does not pass that slot.
		/// </summary>
		object var__main_connectorliner;
		/// <summary>
		/// Number of transfer slots, the connector text length divided by 5.
		/// </summary>
		string var__main_connectorlinercounter = "";
		/// <summary>
		/// Route legs as [leg, 0] = line index and [leg, 1] = 0-based index of the station where
		/// that leg is left; there is room for four legs.
		/// </summary>
		object var__main_path;
		/// <summary>
		/// Number of intermediate lines in the last route found: "0", "1" or "2". It is "-1" after
		/// loading, before any search.
		/// </summary>
		string var__main_depth = "";
		string var__main_guidestep = "";
		string var__main_pathcount = "";
		/// <summary>
		/// Start choice: [0] is the line index and [1] the station index on that line.
		/// var__main_dest has the same layout for the end.
		/// </summary>
		object var__main_stat;
		object var__main_dest;
		/// <summary>
		/// The start and end choices reordered so that the lower line index comes first, for the
		/// price lookup.
		/// </summary>
		object var__main_mins;
		object var__main_maxs;
		/// <summary>
		/// Total number of stations over all lines, summed while loading ShMetro.station.
		/// </summary>
		string var__main_allcount = "";
		/// <summary>
		/// Number of item-button clicks since the last reset; values 1 to 4 each choose one part of
		/// the query.
		/// </summary>
		string var__main_mode = "";
		/// <summary>
		/// First line of ShMetro.connect, read as fixed five-character slots, one per transfer
		/// station.
		/// </summary>
		string var__main_connector = "";
		/// <summary>
		/// First line of ShMetro.data, shown in the about box.
		/// </summary>
		string var__main_versioninfo = "";

		/// <summary>
		/// Delegate types for subs, chosen by their number of string arguments; each sub returns a
		/// string, which is "" in most paths.
		/// </summary>
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a, string b);
		public delegate string del3(string a, string b, string c);

		/// <summary>
		/// STAThread gives the UI thread the single-threaded apartment that Windows Forms expects.
		/// All work, including the message loop, runs inside the constructor, so Main returns only
		/// after the shown form closes or loading fails.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			new b4p(args);
				
		}

		/// <summary>
		/// Sets up helpers, date and time formats and the program folder, then runs initialize,
		/// _globals and __main_app_start in that order. Controls must exist before any sub touches
		/// them, and the arrays from _globals must exist before __main_init fills liner.
		/// </summary>
		public b4p(string[] args)
		{
			try
			{				
				CEnhancedObject = new CEnhancedObject(this);
				Other = new Other(this);

                dateFormat = "MM/dd/yyyy";
                timeFormat = "HH:mm";

				tdRunning = System.Threading.Thread.CurrentThread;

				// CodeBase is a URI. After GetDirectoryName it starts with "file:\" on Windows, and
				// Remove strips those 6 characters to leave a plain path. Under Mono it starts with
				// "file:/", and Replace leaves the plain path after "file:".
				b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:/", "/");

				// cPPC starts as "true". It becomes "false" only when the folder came from a
				// Windows-style "file:\" URI and the platform is not Windows CE.
				cPPC = "true";

				if(b4pdir.StartsWith(@"file:\"))
				{
					b4pdir = b4pdir.Remove(0,6);

					if(System.Environment.OSVersion.Platform != PlatformID.WinCE)
					{
						cPPC = "false";
					}
				}

				var__main_args = args;
				initialize();
				_globals();
				__main_app_start();
				// Application.Run only starts when __main_app_start has shown a form and no error
				// box was answered No. Otherwise the program ends here.
				if(shownForm != null & !quitFlag)
				{
					System.Windows.Forms.Application.Run(shownForm);
				}
			}
			catch(Exception ex)
			{
				// initialize and _globals have no handler of their own, so failures while building
				// controls or arrays land here. The program then ends without showing the form.
				MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", 
					MessageBoxButtons.OK,MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Allocates the fixed-size arrays behind the object-typed state fields. Their sizes are
		/// hard limits: 32 pageable items, 16 lines, 32 stations per line, 32 transfer slots and
		/// four route legs. Any index past these throws IndexOutOfRangeException, which the sub in
		/// use passes to ShowError.
		/// </summary>
		private string _globals()
		{
			var__main_screenitem = new string[32];
			var__main_liner = new string[16];
			var__main_staier = new string[16, 32];
			var__main_staiercount = new string[16];
			var__main_connectorliner = new string[32, 32];
			var__main_path = new string[4, 2];
			var__main_stat = new string[2];
			var__main_dest = new string[2];
			var__main_mins = new string[2];
			var__main_maxs = new string[2];
			return "";
		}

		/// <summary>
		/// Attaches subName as the handler for eventName on the control stored under name. Controls
		/// that implement IEnhancedControl register it themselves; any other object goes through
		/// CEnhancedObject.
		/// </summary>
		private void AddRuntimeEvent(string name, string eventName, string subName)
		{
			if(htControls[name] is IEnhancedControl)
			{
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
			}
			else
			{
				CEnhancedObject.AddRunTimeEvent(htControls[name],name, eventName, subName);
			}
		}

		/// <summary>
		/// String equality where "" and "0" also match each other in both directions, since an
		/// unset numeric string means 0. Example: ("", "0") and ("0", "") are true, while ("0",
		/// "00") is false.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide)
		{
			if( lSide == "" & rSide == "0" |
				lSide == "0" & rSide == "")
			{
				return true;
			}

			return lSide == rSide;
		}

		public bool LCompareEqual(string lSide, string rSide)
		{
			if( lSide == "" & rSide == "0" )
			{
				return true;
			}

			return lSide == rSide;
		}

		/// <summary>
		/// Mirror of LCompareEqual: a left side of "0" matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide)
		{
			if( lSide == "0" & rSide == "")
			{
				return true;
			}

			return lSide == rSide;
		}

		/// <summary>
		/// Shows the exception for subName and asks whether to continue. Returns true when the
		/// program is quitting, either already flagged or because the user answered No, and false
		/// when the user continues. The subs in this class ignore the result and return "" either
		/// way.
		/// </summary>
		public bool ShowError(Exception ex, string subName)
		{
			// Resets the cursor so that a busy cursor does not stay over the dialog.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			if(quitFlag)
			{
				return true;
			}

			// Running timers are stopped and remembered, so their ticks cannot fire while the
			// modal box is open. Only these are restarted on Yes, so timers that were already off
			// stay off.
			System.Collections.ArrayList shutDownTimers = new System.Collections.ArrayList();

			foreach(System.Collections.DictionaryEntry entry in htControls)
			{
				object control = entry.Value;
				if(control is System.Windows.Forms.Timer)
				{
					if(((System.Windows.Forms.Timer)control).Enabled)
					{
						((System.Windows.Forms.Timer)control).Enabled = false;
						shutDownTimers.Add(control);
					}
				}
			}

			if(MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?","Basic4ppc",
				System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Error,
				System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
			{
				// Answering No flags the quit first, so any further ShowError calls return at once
				// instead of stacking more dialogs.
				quitFlag = true;

				if(mainForm != null)
				{
					mainForm.Close();
				}

				return true;
			}
			else
			{
				// Yes resumes only the timers this call paused.
				foreach(System.Windows.Forms.Timer timer in shutDownTimers)
				{
					timer.Enabled = true;
				}
				return false;
			}
		}

		/// <summary>
		/// Tears down in a fixed order: flag the quit, drop the shown form, clear htShemotAzamim,
		/// close and forget all streams, then close secondary forms, stop timers and dispose
		/// controls before clearing htControls.
		/// </summary>
		public void CloseProgram()
		{
			quitFlag = true;
			this.shownForm = null;
			if(this.CEnhancedObject.htShemotAzamim != null)
			{
				CEnhancedObject.htShemotAzamim.Clear();
			}

			foreach(System.Collections.DictionaryEntry entry in htStreams)
			{
				((IStream)entry.Value).Close();
			}

			htStreams.Clear();

			foreach(System.Collections.DictionaryEntry entry in htControls)
			{
				object control = entry.Value;
				// The main form is not closed here, while other forms are. Every non-null
				// IDisposable entry, the main form included, is disposed below, and errors from
				// Dispose are swallowed so one failing control does not stop the rest.
				if(control is CEnhancedForm & control != (object)this.mainForm)
				{
					((CEnhancedForm)control).Close();
				}
				else if(control is System.Windows.Forms.Timer)
				{
					((System.Windows.Forms.Timer)control).Enabled = false;
				}
				try
				{
					if(control != null)
					if(control is System.IDisposable)
					{
						((System.IDisposable)control).Dispose();
					}
				}
				catch
				{
				}
				
			}
			htControls.Clear();

			// Forces a collection so the released streams and controls are reclaimed right away.
			System.GC.Collect();

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;


		}


		// -----Subs-----
		private string __main_mrequery_click()
		{
			
			// Restarts the query. Mode 0 makes the next item click count as the first choice
			// again; the line list is shown from its top, and the result panel is hidden.
			try
			{
				// Puts the form title back to the first-step text.
				this.__main_frmmain.Text = "1.选择起点";
				var__main_mode = (0).ToString(cul);
				__main_letscreenline();
				this.__main_panelresult.Visible = bool.Parse("false".ToLower(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_mrequery_click");
				return "";
			}
		}

		private string __main_frmmain_mousedown(string var__main_x, string var__main_y)
		{
			
			try
			{
				// Mouse-down handler taking x and y. It does nothing and returns "", but it is
				// registered in htSubs as a two-argument sub.
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_frmmain_mousedown");
				return "";
			}
		}

		private string __main_imgbt1_click()
		{
			
			try
			{
				// Each of the five item buttons passes its own position, 1 to 5, to
				// __main_clickbutton. Button 1 stands for the item at screenindex.
				__main_clickbutton((1).ToString(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_imgbt1_click");
				return "";
			}
		}

		private string __main_downb_buttondown()
		{
			
			try
			{
				__main_upb.Visible = bool.Parse("true".ToLower(cul));

				// If one more page of five would run past the end, the view snaps to the last five
				// items and the down arrow is hidden; otherwise it moves down by five. Example: 12
				// items at index 0 gives 11 > 12, false, so index 5. The next press gives 16 > 12,
				// so index becomes 12 - 5 = 7, showing items 7 to 11.
				if(((double.Parse((var__main_screenindex == "") ? "0" : var__main_screenindex, cul) + 11d)) 
					> ((var__main_screenitemcount == "") ? 0d : double.Parse(var__main_screenitemcount, cul)))
				{
					__main_downb.Visible = bool.Parse("false".ToLower(cul));
					var__main_screenindex = 
						(((var__main_screenitemcount == "") ? 0d : double.Parse(var__main_screenitemcount, cul)) - (5d))
						.ToString(cul);
				}
				else
				{
					var__main_screenindex = (((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + (5d)).ToString(cul);
				}

				__main_drawscreen(var__main_screenindex);

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_downb_buttondown");
				return "";
			}
		}

		private string __main_init()
		{
			// Reads ShMetro.data as ASCII. The first line is kept as version text, and each later
			// line becomes one entry of liner, in file order. linercount ends as the number of
			// entries stored, and ReadLine returning null is mapped to "@eof@", which ends the
			// loop.
			string var__main_line = "";
			try
			{
				this.htStreams.Add("_main_c1",new CStreamReader(Path.Combine(b4pdir,"ShMetro.data"), System.Text.Encoding.ASCII));
				string temp1 = ((StreamReader)htStreams["_main_c1"]).ReadLine();
				this.var__main_versioninfo = ((temp1) == null ? "@eof@" : temp1); 

				var__main_linercount = (0).ToString(cul);
				string temp2 = ((StreamReader)htStreams["_main_c1"]).ReadLine();
				var__main_line = ((temp2) == null ? "@eof@" : temp2); 

				// The body runs before the first check, so the line read just above is stored in
				// every case. A file with more than 16 line names overflows liner and ends in
				// ShowError.
				do
				{
					((string[])var__main_liner)[int.Parse((var__main_linercount == "") ? "0" : var__main_linercount,cul)] = var__main_line;
					var__main_linercount = ((((var__main_linercount == "") ? 0d : double.Parse(var__main_linercount, cul)) + (1d)).ToString(cul));
					string temp3 = ((StreamReader)htStreams["_main_c1"]).ReadLine();
					var__main_line = ((temp3) == null ? "@eof@" : temp3); 
				
				}while(!LCompareEqual(var__main_line, "@eof@"));

				// Closing and removing the key lets later readers add "_main_c1" again.
				if( this.htStreams.Contains("_main_c1"))
				{
					((IStream)this.htStreams["_main_c1"]).Close();
					this.htStreams.Remove("_main_c1");
					GC.Collect();

				}

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_init");
				
				return "";
			}
		}

		private string __main_letscreenline()
		{
			// Loads the line names into the pageable list and shows the first five. The loop
			// copies indices 0 to linercount inclusive, so one slot past the last name is also
			// written; that slot holds no name in liner and becomes "" here.
			string var__main_line = "";
			try
			{
				// At index 0 there is nothing above, so only the down arrow is shown.
				__main_upb.Visible = bool.Parse("false".ToLower(cul));
				__main_downb.Visible = bool.Parse("true".ToLower(cul));
				double var__main_last = (var__main_linercount == "") ? 0d : double.Parse(var__main_linercount, cul);

				for(double var__main_j = 0d; var__main_j <= var__main_last; var__main_j++)
				{
					var__main_line = ((string[])var__main_liner)[(int)var__main_j];
					((string[])this.var__main_screenitem)[(int)var__main_j] = (var__main_line == null) ? "" : var__main_line;
				}

				// Only the real names count for paging; the extra blank slot is not counted.
				var__main_screenitemcount = var__main_linercount;
				var__main_screenindex = (0).ToString(cul);
				__main_drawscreen((0).ToString(cul));

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_letscreenline");
				return "";
			}
		}

		private string __main_mexit_click()
		{
			
			// Calls the form's own close method.
			try
			{
				__main_frmmain.close();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_mexit_click");
				return "";
			}
		}

		private string __main_imgbt5_click()
		{
			
			try
			{
				// Button 5 is the bottom item button, standing for screenindex + 4.
				__main_clickbutton((5).ToString(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_imgbt5_click");
				return "";
			}
		}

		private string __main_imgbt2_click()
		{
			
			try
			{
				__main_clickbutton((2).ToString(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_imgbt2_click");
				return "";
			}
		}

		private string __main_mupdate_click()
		{
			
			try
			{
				// Asks whether to open the web page. On Yes it starts an external browser process
				// through Other.Shell with that page as its argument.
				if(MessageBox.Show("访问官网？","ShMetroLline",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					this.Other.Shell("iexplore.exe", "http://code.google.com/p/dornemex/wiki/ShMetroLine");
				}
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_mupdate_click");
				return "";
			}
		}

		private string __main_frmmain_show()
		{
			
			try
			{
				// Moves the hidden result panel from its starting position (200, 200) to the
				// top-left corner. At 240 × 270 it then covers the 240 × 268 button stack whenever
				// it is shown.
				__main_panelresult.Left = (0);
				__main_panelresult.Top = (0);
				// Starts the 500 ms timer. Its first tick loads the station and transfer tables,
				// so that loading happens after the form has been shown.
				__main_timthread.Enabled = bool.Parse("true".ToLower(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_frmmain_show");
				return "";
			}
		}

		private string __main_app_start()
		{
			
			try
			{
				// Checks that ShMetro.connect, ShMetro.data and ShMetro.price exist in the program
				// folder. Each File.Exists result is turned into "true" or "false" text and
				// compared with "false". ShMetro.station is not among the three checked.
				if(System.IO.File.Exists(Path.Combine(b4pdir,"ShMetro.connect")).ToString(cul).ToLower(cul) == "false"
				| System.IO.File.Exists(Path.Combine(b4pdir,"ShMetro.data")).ToString(cul).ToLower(cul) == "false"
					| System.IO.File.Exists(Path.Combine(b4pdir,"ShMetro.price")).ToString(cul).ToLower(cul) == "false")
				{
					((int)MessageBox.Show("数据文件丢失\r\n\r\n请访问 sites.google.com/site/mellevex 重新下载",": - (",
						MessageBoxButtons.OK,MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1)).ToString(cul);
					// Returns before the form is shown, so the constructor finds no shown form to
					// run.
					return (0).ToString(cul);
				}
				// __main_init must fill liner before __main_letscreenline copies it; the form is
				// shown last.
				__main_init();
				__main_letscreenline();
				__main_frmmain.show();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_app_start");
				return "";
			}
		}

		private string __main_drawscreen(string var__main_scrindex)
		{
			string var__main_s0 = "";
			string var__main_s1 = "";
			string var__main_s2 = "";
			string var__main_s3 = "";
			string var__main_s4 = "";
			try
			{
				// Writes screenitem[index] to screenitem[index + 4] onto buttons 1 to 5, using ""
				// for null entries. The index must be 0 to 27 because screenitem holds 32 entries;
				// a larger or negative index throws and goes to ShowError.
				double var__main_index = (var__main_scrindex == "") ? 0d : double.Parse(var__main_scrindex, cul);
				var__main_s0 = ((string[])var__main_screenitem)[(int)var__main_index];
				this.__main_imgbt1.Text = (var__main_s0 == null) ? "" : var__main_s0;
				var__main_s1 = ((string[])var__main_screenitem)[(int)(var__main_index + (1d))];
				this.__main_imgbt2.Text = (var__main_s1 == null) ? "" : var__main_s1;
				var__main_s2 = ((string[])var__main_screenitem)[(int)(var__main_index + (2d))];
				this.__main_imgbt3.Text = (var__main_s2 == null) ? "" : var__main_s2;
				var__main_s3 = ((string[])var__main_screenitem)[(int)(var__main_index + (3d))];
				this.__main_imgbt4.Text = (var__main_s3 == null) ? "" : var__main_s3;
				var__main_s4 = ((string[])var__main_screenitem)[(int)(var__main_index + (4d))];
				this.__main_imgbt5.Text = (var__main_s4 == null) ? "" : var__main_s4;
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_drawscreen");
				return "";
			}
		}

		private string __main_mabout_click()
		{
			
			// Shows a fixed about text with versioninfo, the first line of ShMetro.data, inserted
			// into it.
			try
			{
				((int)MessageBox.Show("上海地铁换乘查询\r\n\r\n版本 2.5\r\n" + this.var__main_versioninfo + "\r\n\r\nfor ppc(qvga)\r\n(.net cf 2 required)\r\n\r\n(c)2010 mellevex\r\n\r\n获取更新：\r\ndornemex.googlecode.com" ,"ShMetroLine",
					MessageBoxButtons.OK,MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button1)).ToString(cul);
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_mabout_click");
				return "";
			}
		}

		private string __main_imgbt4_click()
		{
			
			try
			{
				__main_clickbutton((4).ToString(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_imgbt4_click");
				return "";
			}
		}

		private string __main_showresult()
		{
			
			try
			{
				// Shows the result panel, which __main_frmmain_show has already moved over the
				// buttons.
				this.__main_panelresult.Visible = bool.Parse("true".ToLower(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_showresult");
				return "";
			}
		}

		private string __main_mhotkey_click()
		{
			
			// Shows a fixed help text mapping the keys to the five item buttons and to paging up
			// and down.
			try
			{
				((int)MessageBox.Show("按键1: 按钮1 \r\n按键2： 按钮2\r\n按键3： 按钮3\r\n按键4： 按钮4\r\n按键5： 按钮5\r\n按键*： 上翻\r\n按键#： 下翻","快捷键（sp)",
					MessageBoxButtons.OK,MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1)).ToString(cul);
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_mhotkey_click");
				return "";
			}
		}

		private string __main_letscreenstation(string var__main_staindex)
		{
			// Loads the stations of one line into the pageable list. staindex is the line index,
			// staiercount gives its station count n, and entries 0 to n are copied, so the entry
			// one past the last station becomes "". Example: a line with 8 stations fills
			// screenitem[0..8] and sets screenitemcount to "8".
			string var__main_len = "";
			string var__main_item = "";
			try
			{
				__main_upb.Visible = bool.Parse("false".ToLower(cul));
				__main_downb.Visible = bool.Parse("true".ToLower(cul));
				// The double is cast to int, so a fractional index is truncated.
				int var__main_line = (int)((var__main_staindex == "") ? 0d : double.Parse(var__main_staindex, cul));
				var__main_len = ((string[])var__main_staiercount)[var__main_line];
				double var__main_last = (var__main_len == null) ? 0d : double.Parse((var__main_len == "") ? "0" : var__main_len, cul);

				for(double var__main_j = 0d; var__main_j <= var__main_last; var__main_j++)
				{
					var__main_item = ((string[,])var__main_staier)[var__main_line, (int)var__main_j];
					((string[])this.var__main_screenitem)[(int)var__main_j] = (var__main_item == null) ? "" : var__main_item;
				}

				var__main_screenitemcount = (var__main_len == null) ? "" : var__main_len;
				var__main_screenindex = (0).ToString(cul);
				__main_drawscreen((0).ToString(cul));

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_letscreenstation");
				return "";
			}
		}

		private string __main_clickbutton(string var__main_buttonindex)
		{
			// Moves the query one step per click. The chosen item is screenindex + buttonindex -
			// 1, its position in the current list; for example, screenindex 5 with button 3 picks
			// item 7. Clicks 1 to 4 store start line, start station, end line and end station.
			// From the fifth click on no branch matches until __main_mrequery_click resets mode to
			// 0.
			string exp1 = "";
			try
			{
				// Mode is raised before the checks, so starting from "" or "0" the first click
				// takes branch 1.
				var__main_mode = ((((var__main_mode == "") ? 0d : double.Parse(var__main_mode, cul)) + (1d)).ToString(cul));
				exp1 = var__main_mode;
				if(exp1 == 1.ToString(cul))
				{
					((string[])var__main_stat)[0] = (((((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + ((var__main_buttonindex == "") ? 0d : double.Parse(var__main_buttonindex, cul))) - (1d)).ToString(cul));
					// The chosen line's stations replace the line list, so the next click picks a
					// station on it.
					__main_letscreenstation((((((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + ((var__main_buttonindex == "") ? 0d : double.Parse(var__main_buttonindex, cul))) - (1d)).ToString(cul)));
				}
				else if(exp1 == 2.ToString(cul))
				{
					// Once the start station is picked, the title changes to the second-step text
					// and the line list returns for the end line.
					__main_frmmain.Text = "2.选择终点";
					((string[])var__main_stat)[1] = (((((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + ((var__main_buttonindex == "") ? 0d : double.Parse(var__main_buttonindex, cul))) - (1d)).ToString(cul));
					__main_letscreenline();
				}
				else if(exp1 == 3.ToString(cul))
				{
					((string[])var__main_dest)[0] = (((((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + ((var__main_buttonindex == "") ? 0d : double.Parse(var__main_buttonindex, cul))) - (1d)).ToString(cul));
					__main_letscreenstation((((((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + ((var__main_buttonindex == "") ? 0d : double.Parse(var__main_buttonindex, cul))) - (1d)).ToString(cul)));
				}
				else if(exp1 == 4.ToString(cul))
				{
					((string[])var__main_dest)[1] = (((((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) + ((var__main_buttonindex == "") ? 0d : double.Parse(var__main_buttonindex, cul))) - (1d)).ToString(cul));
					// The panel is made visible before __main_interchange fills its label.
					__main_showresult();
					__main_interchange();

				}

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_clickbutton");
				return "";
			}
		}

		private string __main_upb_buttondown()
		{
			
			try
			{
				// Pages up by five. The down arrow is shown again, and the up arrow is hidden when
				// the view reaches the top.
				__main_downb.Visible = bool.Parse("true".ToLower(cul));

				// Any index below 6 snaps to 0, so the view never starts before item 0. Example:
				// index 7 goes to 2; the next press, with 2 < 6, goes to 0.
				if(((double.Parse((var__main_screenindex == "") ? "0" : var__main_screenindex, cul))) < (6d))
				{
					__main_upb.Visible = bool.Parse("false".ToLower(cul));
					var__main_screenindex = (0).ToString(cul);
				}
				else
				{
					var__main_screenindex = (((var__main_screenindex == "") ? 0d : double.Parse(var__main_screenindex, cul)) - (5d)).ToString(cul);
				}

				__main_drawscreen(var__main_screenindex);

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_upb_buttondown");
				return "";
			}
		}

		private string __main_initinterchange()
		{
			// Builds the station and transfer tables from the first timer tick. ShMetro.station is
			// read in groups: a line for which Other.IsNumber returns "true" starts the next line
			// index, and every other line is a station name added to the current line. The numeric
			// line's value is not stored, so lines are numbered by their order in the file.
			string var__main_text = "";
			string var__main_count = "";
			string var__main_station = "";
			string var__main_offset = "";
			string var__main_i = "";
			try
			{
				// Starting at -1 lets the first numeric line move the index to 0. The file must
				// start with a numeric line, since a station before it would be stored at index -1
				// and throw.
				var__main_i = (-1d).ToString(cul);
				this.htStreams.Add("_main_c1",new CStreamReader(Path.Combine(b4pdir,"ShMetro.station"), System.Text.Encoding.ASCII));
				string temp1 = ((StreamReader)htStreams["_main_c1"]).ReadLine();
				var__main_text = ((temp1) == null ? "@eof@" : temp1); 

				do
				{
					if(this.Other.IsNumber(var__main_text) == "true")
					{
						// On each new group, the previous group's station count is added to
						// allcount. The guard skips this for the first group, and the last group
						// is added after the loop. Example: groups of 10, 12 and 8 stations give
						// allcount "30".
						if(((var__main_i == "") ? 0d : double.Parse(var__main_i, cul)) >= 0d)
						{
							var__main_count = ((string[])var__main_staiercount)[(int)((var__main_i == "") ? 0d : double.Parse(var__main_i, cul))];
							var__main_allcount = ((((var__main_allcount == "") ? 0d : double.Parse(var__main_allcount, cul)) + ((var__main_count == null) ? 0d : double.Parse((var__main_count == "") ? "0" : var__main_count, cul)))).ToString(cul);
						}

						var__main_i = ((((var__main_i == "") ? 0d : double.Parse(var__main_i, cul)) + (1d)).ToString(cul));
					}
					else
					{
						var__main_count = ((string[])var__main_staiercount)[(int)((var__main_i == "") ? 0d : double.Parse(var__main_i, cul))];
						((string[,])var__main_staier)[(int)((var__main_i == "") ? 0d : double.Parse(var__main_i, cul)), 
							(int)((var__main_count == null) ? 0d : double.Parse((var__main_count == "") ? "0" : var__main_count, cul))] = var__main_text;
						((string[])var__main_staiercount)[(int)((var__main_i == "") ? 0d : double.Parse(var__main_i, cul))] = ((((var__main_count == null) ? 0d : double.Parse((var__main_count == "") ? "0" : var__main_count, cul))) + (1d)).ToString(cul);
					}

					string temp2 = ((StreamReader)htStreams["_main_c1"]).ReadLine();
					var__main_text = ((temp2) == null ? "@eof@" : temp2); 
				
				}while(!LCompareEqual(var__main_text, "@eof@"));

				var__main_count = ((string[])var__main_staiercount)[(int)((var__main_i == "") ? 0d : double.Parse(var__main_i, cul))];
				var__main_allcount = ((((var__main_allcount == "") ? 0d : double.Parse(var__main_allcount, cul))
					+ ((var__main_count == null) ? 0d : double.Parse((var__main_count == "") ? "0" : var__main_count, cul)))).ToString(cul);

				if( this.htStreams.Contains("_main_c1"))
				{
					((IStream)this.htStreams["_main_c1"]).Close();
					this.htStreams.Remove("_main_c1");
					GC.Collect();

				}

				// Only the first line of ShMetro.connect is read; it holds every transfer slot.
				this.htStreams.Add("_main_c1",new CStreamReader(Path.Combine(b4pdir,"ShMetro.connect"), System.Text.Encoding.ASCII));
				string temp3 = ((StreamReader)htStreams["_main_c1"]).ReadLine();
				var__main_connector = (((temp3) == null ? "@eof@" : temp3)); 
				if( this.htStreams.Contains("_main_c1"))
				{
					((IStream)this.htStreams["_main_c1"]).Close();
					this.htStreams.Remove("_main_c1");
					GC.Collect();

				}

				// Each transfer slot takes five characters of connector, so a 40-character line
				// gives 8 slots. A length that is not a multiple of 5 gives a fractional count;
				// the slot loops in __main_search stop at that count minus 1.
				var__main_connectorlinercounter = (var__main_connector.Length / 5d).ToString(cul);
				double var__main_lastline = ((var__main_linercount == "") ? 0d : double.Parse(var__main_linercount, cul)) - (1d);

				for(double var__main_f = 0d; var__main_f <= var__main_lastline; var__main_f++)
				{
					var__main_count = ((string[])var__main_staiercount)[(int)var__main_f];
					double var__main_laststation = ((var__main_count == null) ? 0d : double.Parse((var__main_count == "") ? "0" : var__main_count, cul)) - (1d);

					for(double var__main_k = 0d; var__main_k <= var__main_laststation; var__main_k++)
					{
						var__main_station = ((string[,])var__main_staier)[(int)var__main_f, (int)var__main_k];
						var__main_offset = var__main_connector.IndexOf((var__main_station == null) ? "" : var__main_station, 0).ToString(cul);

						if(!LCompareEqual(var__main_offset, (-1d).ToString(cul)))
						{
							((string[,])var__main_connectorliner)[(int)(((var__main_offset == "") ? 0d : double.Parse(var__main_offset, cul)) / 5d), (int)var__main_f] 
								= (var__main_k + (1d)).ToString(cul);
						}
					}

					// This loop runs on the UI thread inside a timer tick, so pumping messages
					// once per line keeps the form responding.
					System.Windows.Forms.Application.DoEvents();
				}
				// "-1" marks that no search has run yet.
				var__main_depth = (-1d).ToString(cul);

				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_initinterchange");
				
				return "";
			}
		}

		private string __main_search(string var__main_ln1, string var__main_ln2)
		{
			// Finds the route from line ln1 to line ln2 with the lowest estimated stop count,
			// trying zero, one and then two intermediate lines and stopping at the first level
			// that finds any route. Cost is the sum of stops ridden on each line, measured as the
			// distance between station indices. It records the legs in var__main_path, sets
			// var__main_depth to the level and returns the cost as a string.
			string var__main_found = "";
			string var__main_best = "";
			string var__main_temp = "";
			string var__main_c1 = "";
			string var__main_c2 = "";
			string var__main_c3 = "";
			string var__main_c4 = "";
			string var__main_c5 = "";
			string var__main_c6 = "";
			double var__main_n1 = 0d;
			double var__main_n2 = 0d;
			double var__main_n3 = 0d;
			double var__main_n4 = 0d;
			double var__main_n5 = 0d;
			double var__main_n6 = 0d;
			try
			{
				var__main_found = "0";
				var__main_depth = "0";
				// best starts at 100, so only routes costing less than 100 are recorded; a level
				// that finds none leaves best at "100".
				var__main_best = "100";

				int var__main_line1 = (int)((var__main_ln1 == "") ? 0d : double.Parse(var__main_ln1, cul));
				int var__main_line2 = (int)((var__main_ln2 == "") ? 0d : double.Parse(var__main_ln2, cul));
				var__main_temp = ((string[])var__main_stat)[1];
				// from and to are the 0-based station indices of the start and the end on their
				// own lines.
				double var__main_from = (var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul);
				var__main_temp = ((string[])var__main_dest)[1];
				double var__main_to = (var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul);
				double var__main_lastconnector = ((var__main_connectorlinercounter == "") ? 0d : double.Parse(var__main_connectorlinercounter, cul)) - (1d);
				double var__main_lastline = ((var__main_linercount == "") ? 0d : double.Parse(var__main_linercount, cul)) - (1d);

				// Direct level: a slot present on both lines is a shared transfer station.
				// connectorliner holds 1-based positions, so n1 - 1 is the station index. Example:
				// start station 2 with the slot at n1 = 5 (index 4), end station 7 with the slot
				// at n2 = 3 (index 2) gives |2 - 4| + |7 - 2| = 7.
				for(double var__main_s1 = 0d; var__main_s1 <= var__main_lastconnector; var__main_s1++)
				{
					var__main_c1 = ((string[,])this.var__main_connectorliner)[(int)var__main_s1, var__main_line1];
					var__main_n1 = (var__main_c1 == null) ? 0d : double.Parse((var__main_c1 == "") ? "0" : var__main_c1, cul);

					if(var__main_n1 > 0d)
					{
						var__main_c2 = ((string[,])this.var__main_connectorliner)[(int)var__main_s1, var__main_line2];
						var__main_n2 = (var__main_c2 == null) ? 0d : double.Parse((var__main_c2 == "") ? "0" : var__main_c2, cul);

						if(var__main_n2 > 0d)
						{
							var__main_pathcount = Math.Abs(var__main_from - var__main_n1 + (1d)).ToString(cul);
							var__main_pathcount = (((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) + Math.Abs(var__main_to - var__main_n2 + (1d))).ToString(cul);

							if(((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) < ((var__main_best == "") ? 0d : double.Parse(var__main_best, cul)))
							{
								((string[,])this.var__main_path)[0, 0] = var__main_ln1;
								((string[,])this.var__main_path)[0, 1] = (var__main_n1 - (1d)).ToString(cul);
								var__main_best = var__main_pathcount;
								var__main_found = "1";
							}
						}
					}
				}

				if(LCompareEqual(var__main_found, "1"))
				{
					return var__main_best;
				}

				var__main_depth = "1";
				var__main_best = "100";

				// One-intermediate level: take slot s1 on the start line to any line l1 through
				// it, then another slot s2 on l1 to the end line. The middle leg costs |n2 - n3|,
				// the distance between the two slots along l1. l1 may also be the start or end
				// line itself.
				for(double var__main_s1 = 0d; var__main_s1 <= var__main_lastconnector; var__main_s1++)
				{
					var__main_c1 = ((string[,])this.var__main_connectorliner)[(int)var__main_s1, var__main_line1];
					var__main_n1 = (var__main_c1 == null) ? 0d : double.Parse((var__main_c1 == "") ? "0" : var__main_c1, cul);

					if(var__main_n1 > 0d)
					{
						for(double var__main_l1 = 0d; var__main_l1 <= var__main_lastline; var__main_l1++)
						{
							var__main_c2 = ((string[,])this.var__main_connectorliner)[(int)var__main_s1, (int)var__main_l1];
							var__main_n2 = (var__main_c2 == null) ? 0d : double.Parse((var__main_c2 == "") ? "0" : var__main_c2, cul);

							if(var__main_n2 > 0d)
							{
								for(double var__main_s2 = 0d; var__main_s2 <= var__main_lastconnector; var__main_s2++)
								{
									var__main_c3 = ((string[,])this.var__main_connectorliner)[(int)var__main_s2, (int)var__main_l1];
									var__main_n3 = (var__main_c3 == null) ? 0d : double.Parse((var__main_c3 == "") ? "0" : var__main_c3, cul);

									if(var__main_n3 > 0d)
									{
										var__main_c4 = ((string[,])this.var__main_connectorliner)[(int)var__main_s2, var__main_line2];
										var__main_n4 = (var__main_c4 == null) ? 0d : double.Parse((var__main_c4 == "") ? "0" : var__main_c4, cul);

										if(var__main_n4 > 0d)
										{
											var__main_pathcount = Math.Abs(var__main_from - var__main_n1 + (1d)).ToString(cul);
											var__main_pathcount = (((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) + Math.Abs(var__main_n2 - var__main_n3)).ToString(cul);
											var__main_pathcount = (((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) + Math.Abs(var__main_to - var__main_n4 + (1d))).ToString(cul);

											if(((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) < ((var__main_best == "") ? 0d : double.Parse(var__main_best, cul)))
											{
												((string[,])this.var__main_path)[0, 0] = var__main_ln1;
												((string[,])this.var__main_path)[0, 1] = (var__main_n1 - (1d)).ToString(cul);
												((string[,])this.var__main_path)[1, 0] = var__main_l1.ToString(cul);
												((string[,])this.var__main_path)[1, 1] = (var__main_n3 - (1d)).ToString(cul);
												var__main_best = var__main_pathcount;
												var__main_found = "1";
											}
										}
									}
								}
							}
						}
					}
				}

				if(LCompareEqual(var__main_found, "1"))
				{
					return var__main_best;
				}

				var__main_depth = "2";
				var__main_best = "100";

				// Two-intermediate level: slots s1, s2 and s3 join the start line, l1, l2 and the
				// end line. There are five nested loops, and the cost adds the four legs the same
				// way as above.
				for(double var__main_s1 = 0d; var__main_s1 <= var__main_lastconnector; var__main_s1++)
				{
					var__main_c1 = ((string[,])this.var__main_connectorliner)[(int)var__main_s1, var__main_line1];
					var__main_n1 = (var__main_c1 == null) ? 0d : double.Parse((var__main_c1 == "") ? "0" : var__main_c1, cul);

					if(var__main_n1 > 0d)
					{
						for(double var__main_l1 = 0d; var__main_l1 <= var__main_lastline; var__main_l1++)
						{
							var__main_c2 = ((string[,])this.var__main_connectorliner)[(int)var__main_s1, (int)var__main_l1];
							var__main_n2 = (var__main_c2 == null) ? 0d : double.Parse((var__main_c2 == "") ? "0" : var__main_c2, cul);

							if(var__main_n2 > 0d)
							{
								for(double var__main_s2 = 0d; var__main_s2 <= var__main_lastconnector; var__main_s2++)
								{
									var__main_c3 = ((string[,])this.var__main_connectorliner)[(int)var__main_s2, (int)var__main_l1];
									var__main_n3 = (var__main_c3 == null) ? 0d : double.Parse((var__main_c3 == "") ? "0" : var__main_c3, cul);

									if(var__main_n3 > 0d)
									{
										for(double var__main_l2 = 0d; var__main_l2 <= var__main_lastline; var__main_l2++)
										{
											var__main_c4 = ((string[,])this.var__main_connectorliner)[(int)var__main_s2, (int)var__main_l2];
											var__main_n4 = (var__main_c4 == null) ? 0d : double.Parse((var__main_c4 == "") ? "0" : var__main_c4, cul);

											if(var__main_n4 > 0d)
											{
												for(double var__main_s3 = 0d; var__main_s3 <= var__main_lastconnector; var__main_s3++)
												{
													var__main_c5 = ((string[,])this.var__main_connectorliner)[(int)var__main_s3, (int)var__main_l2];
													var__main_n5 = (var__main_c5 == null) ? 0d : double.Parse((var__main_c5 == "") ? "0" : var__main_c5, cul);

													if(var__main_n5 > 0d)
													{
														var__main_c6 = ((string[,])this.var__main_connectorliner)[(int)var__main_s3, var__main_line2];
														var__main_n6 = (var__main_c6 == null) ? 0d : double.Parse((var__main_c6 == "") ? "0" : var__main_c6, cul);

														if(var__main_n6 > 0d)
														{
															var__main_pathcount = Math.Abs(var__main_from - var__main_n1 + (1d)).ToString(cul);
															var__main_pathcount = (((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) + Math.Abs(var__main_n2 - var__main_n3)).ToString(cul);
															var__main_pathcount = (((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) + Math.Abs(var__main_n4 - var__main_n5)).ToString(cul);
															var__main_pathcount = (((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) + Math.Abs(var__main_to - var__main_n6 + (1d))).ToString(cul);

															if(((var__main_pathcount == "") ? 0d : double.Parse(var__main_pathcount, cul)) < ((var__main_best == "") ? 0d : double.Parse(var__main_best, cul)))
															{
																((string[,])this.var__main_path)[0, 0] = var__main_ln1;
																((string[,])this.var__main_path)[0, 1] = (var__main_n1 - (1d)).ToString(cul);
																((string[,])this.var__main_path)[1, 0] = var__main_l1.ToString(cul);
																((string[,])this.var__main_path)[1, 1] = (var__main_n3 - (1d)).ToString(cul);
																((string[,])this.var__main_path)[2, 0] = var__main_l2.ToString(cul);
																((string[,])this.var__main_path)[2, 1] = (var__main_n5 - (1d)).ToString(cul);
																var__main_best = var__main_pathcount;
																var__main_found = "1";
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}

				// When even this level finds no route, "100" is returned and depth stays "2".
				return var__main_best;
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_search");
				
				// On an error "" is returned, which __main_interchange shows as a blank stop count
				// and treats as 0 stops.
				return "";
			}
		}

		private string __main_timthread_tick()
		{
			
			try
			{
				// Disabled first so the loading runs only once. The DoEvents calls inside
				// __main_initinterchange would otherwise let a later tick start it again.
				__main_timthread.Enabled = bool.Parse("false".ToLower(cul));
				__main_initinterchange();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_timthread_tick");
				return "";
			}
		}

		private string __main_imgbt3_click()
		{
			
			try
			{
				// Button 3 is the middle item button, standing for screenindex + 2.
				__main_clickbutton((3).ToString(cul));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_imgbt3_click");
				return "";
			}
		}

		private string __main_price()
		{
			// Looks up the fare for the chosen pair in ShMetro.price. Only one ordering of each
			// line pair is stored, so start and end are first sorted by line index into mins and
			// maxs. The file is laid out in blocks: for each lower line there is one block per
			// line from it upward, with rows for stations of the lower line and columns for
			// stations of the higher line.
			string var__main_temp = "";
			string var__main_n = "";
			string var__main_m = "";
			string var__main_lowline = "";
			string var__main_offset = "";
			string var__main_rowoffset = "";
			string var__main_column = "";
			string var__main_fare = "";
			string var__main_lineoffset = "";
			string var__main_blockoffset = "";
			string var__main_remaining = "";
			try
			{
				string var__main_stat0 = ((string[])var__main_stat)[0];
				string var__main_dest0 = ((string[])var__main_dest)[0];
				// On equal line indices the else branch runs, so the end goes into mins and the
				// start into maxs; the end's station then picks the row and the start's station
				// the column.
				if(((var__main_stat0 == null) ? 0d : double.Parse((var__main_stat0 == "") ? "0" : var__main_stat0, cul)) 
					< ((var__main_dest0 == null) ? 0d : double.Parse((var__main_dest0 == "") ? "0" : var__main_dest0, cul)))
				{
					((string[])var__main_mins)[0] = (((string[])this.var__main_stat)[0]) ?? "";
					((string[])var__main_mins)[1] = (((string[])this.var__main_stat)[1]) ?? "";
					((string[])var__main_maxs)[0] = (((string[])this.var__main_dest)[0]) ?? "";
					((string[])var__main_maxs)[1] = (((string[])this.var__main_dest)[1]) ?? "";
				}
				else
				{
					((string[])var__main_maxs)[0] = (((string[])this.var__main_stat)[0]) ?? "";
					((string[])var__main_maxs)[1] = (((string[])this.var__main_stat)[1]) ?? "";
					((string[])var__main_mins)[0] = (((string[])this.var__main_dest)[0]) ?? "";
					((string[])var__main_mins)[1] = (((string[])this.var__main_dest)[1]) ?? "";
				}

				// remaining starts as the total number of stations (allcount, summed in
				// __main_initinterchange). Each earlier line then removes its own stations from
				// it. If the station data has not finished loading, allcount is still empty and
				// counts as 0, so every offset built from it is wrong.
				var__main_remaining = (var__main_allcount);
				var__main_lineoffset = (0.ToString(cul));
				var__main_blockoffset = (0.ToString(cul));
				var__main_temp = ((string[])var__main_mins)[0];
				double var__main_end1 = ((var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul)) - (1d);

                // lineoffset skips whole blocks for every line before the lower line. Each line j
                // adds count[j] × (stations not yet skipped). Example: counts 10, 12, 8 and
                // allcount 30. With the lower line at index 1, lineoffset = 10×30 = 300 and
                // remaining becomes 20.
                for (double var__main_j = 0d; var__main_j <= var__main_end1; var__main_j++)
                {
                    var__main_n = ((string[])var__main_staiercount)[(int)var__main_j];
                    var__main_lineoffset = (((var__main_lineoffset == "") ? 0d : double.Parse(var__main_lineoffset, cul)) + ((var__main_n == null) ? 0d : double.Parse((var__main_n == "") ? "0" : var__main_n, cul)) * ((var__main_remaining == "") ? 0d : double.Parse(var__main_remaining, cul))).ToString(cul);
                    var__main_remaining = (((var__main_remaining == "") ? 0d : double.Parse(var__main_remaining, cul)) - ((var__main_n == null) ? 0d : double.Parse((var__main_n == "") ? "0" : var__main_n, cul))).ToString(cul);
                }

                var__main_lowline = ((string[])var__main_mins)[0] ?? "";
                var__main_temp = ((string[])var__main_maxs)[0];
                double var__main_end2 = ((var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul)) - (1d);
                var__main_temp = ((string[])var__main_mins)[0];
                int var__main_minline = (int)((var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul));

                // blockoffset adds count[minline] × count[j] for each line j from the lower line up
                // to, but not including, the higher line. With the same counts, lower line 1 and
                // higher line 2, blockoffset = 12×12 = 144. When both lines are equal the loop does
                // not run and blockoffset stays 0.
                for (double var__main_j = double.Parse(var__main_lowline, cul); var__main_j <= var__main_end2; var__main_j++)
                {
                    var__main_n = ((string[])var__main_staiercount)[var__main_minline];
                    var__main_m = ((string[])var__main_staiercount)[(int)var__main_j];
                    var__main_blockoffset = (((var__main_blockoffset == "") ? 0d : double.Parse(var__main_blockoffset, cul)) + ((var__main_n == null) ? 0d : double.Parse((var__main_n == "") ? "0" : var__main_n, cul)) * ((var__main_m == null) ? 0d : double.Parse((var__main_m == "") ? "0" : var__main_m, cul))).ToString(cul);
                }

                var__main_temp = ((string[])var__main_mins)[1];
                double var__main_minstation = (var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul);
                var__main_temp = ((string[])var__main_maxs)[0];
                var__main_n = ((string[])var__main_staiercount)[(int)((var__main_temp == null) ? 0d : double.Parse((var__main_temp == "") ? "0" : var__main_temp, cul))];
                // rowoffset moves to the row of the lower station: its station index × the number
                // of stations on the higher line. column then picks the column, which is the
                // station index on the higher line. Example: lower station 3, higher station 4,
                // higher line of 8 stations. Then rowoffset = 24, and the offset is
                // 300 + 144 + 24 + 4 = 472.
                var__main_rowoffset = (var__main_minstation * ((var__main_n == null) ? 0d : double.Parse((var__main_n == "") ? "0" : var__main_n, cul))).ToString(cul);
                var__main_column = ((string[])var__main_maxs)[1] ?? "";
                var__main_offset = (((var__main_lineoffset == "") ? 0d : double.Parse(var__main_lineoffset, cul)) + ((var__main_blockoffset == "") ? 0d : double.Parse(var__main_blockoffset, cul)) + ((var__main_rowoffset == "") ? 0d : double.Parse(var__main_rowoffset, cul)) + ((var__main_column == "") ? 0d : double.Parse(var__main_column, cul))).ToString(cul);
                // OpenOrCreate means a price file missing at this point is created empty rather
                // than raising an error. __main_app_start checks for it at launch. The file is
                // only read, so it opens read-only and a folder the user cannot write to works.
                this.htStreams.Add("_main_c1",new CStreamRandom(Path.Combine(b4pdir,"ShMetro.price"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read));
                // Passes the computed offset and a length of 1 to Other.GetString; the string it
                // returns is used as the fare text.
                var__main_fare = this.Other.GetString(((FileStream)htStreams["_main_c1"]), (long)((var__main_offset == "") ? 0d : double.Parse(var__main_offset, cul)), 1);

				// Closing and removing the key lets the next query add "_main_c1" again.
				if( this.htStreams.Contains("_main_c1"))
				{
					((IStream)this.htStreams["_main_c1"]).Close();
					this.htStreams.Remove("_main_c1");
					GC.Collect();

				}

                return var__main_fare;
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_price");
				
				// On an error "" is returned, so the fare shows blank in the result.
				return "";
			}
		}

		private string __main_interchange()
		{
			// Builds the result text from stat and dest and writes it into the result label. It
			// lists start and end names with the fare, then the boarding line and station, one
			// get-off-and-transfer step per leg from __main_search, the destination, the stop
			// count and a time band.
			string[] var__main_parts;
			string var__main_text = "";
			string var__main_minutes = "";
			string var__main_stops = "";
			string var__main_temp = "";
			string var__main_p0 = "";
			string var__main_p1 = "";
			string var__main_pn = "";
			string var__main_station = "";
			string var__main_line = "";
			try
			{
				this.__main_frmmain.Text = "查询结果";
				string var__main_s0 = ((string[])var__main_stat)[0];
				string var__main_s1 = ((string[])var__main_stat)[1];
				string var__main_d0 = ((string[])var__main_dest)[0];
				string var__main_d1 = ((string[])var__main_dest)[1];
				double var__main_sline = (var__main_s0 == null) ? 0d : double.Parse((var__main_s0 == "") ? "0" : var__main_s0, cul);
				double var__main_sstation = (var__main_s1 == null) ? 0d : double.Parse((var__main_s1 == "") ? "0" : var__main_s1, cul);
				double var__main_dline = (var__main_d0 == null) ? 0d : double.Parse((var__main_d0 == "") ? "0" : var__main_d0, cul);
				double var__main_dstation = (var__main_d1 == null) ? 0d : double.Parse((var__main_d1 == "") ? "0" : var__main_d1, cul);

				var__main_parts = new string[6];
				var__main_temp = ((string[,])this.var__main_staier)[(int)var__main_sline, (int)var__main_sstation];
				var__main_parts[0] = (var__main_temp == null) ? "" : var__main_temp;
				var__main_parts[1] = "→";
				var__main_temp = ((string[,])this.var__main_staier)[(int)var__main_dline, (int)var__main_dstation];
				var__main_parts[2] = (var__main_temp == null) ? "" : var__main_temp;
				var__main_parts[3] = "\r\n票价 ";
				// The fare is fetched before any search, since it depends only on the start and
				// end choices.
				var__main_parts[4] = this.__main_price();
				var__main_parts[5] = " 元";
				var__main_text = (var__main_parts[0] + var__main_parts[1] + var__main_parts[2] + var__main_parts[3] + var__main_parts[4] + var__main_parts[5]);
				var__main_parts = new String[5];
				var__main_parts[0] = (var__main_text);
				var__main_parts[1] = "\r\n从";
				var__main_temp = ((string[])this.var__main_liner)[(int)var__main_sline];
				var__main_parts[2] = (var__main_temp == null) ? "" : var__main_temp;
				var__main_temp = ((string[,])this.var__main_staier)[(int)var__main_sline, (int)var__main_sstation];
				var__main_parts[3] = (var__main_temp == null) ? "" : var__main_temp;
				var__main_parts[4] = "上车， 到";
				var__main_text = (var__main_parts[0] + var__main_parts[1] + var__main_parts[2] + var__main_parts[3] + var__main_parts[4]);

				// Same line: the stop count is the difference between the station indices. For the
				// line with index "3", stops is left empty, so the count shows blank and the time
				// is taken from 0 stops.
				if(CompareEqual((var__main_s0 == null) ? "" : var__main_s0, (var__main_d0 == null) ? "" : var__main_d0))
				{
					if(!LCompareEqual((var__main_s0 == null) ? "" : var__main_s0, "3"))
					{
						var__main_stops = Math.Abs(var__main_sstation - var__main_dstation).ToString(cul);
					}
				}
				else
				{
					// The cost returned by the search becomes the stop count; the search also sets
					// depth and fills the path rows used below.
					var__main_stops = __main_search((var__main_s0 == null) ? "" : var__main_s0, (var__main_d0 == null) ? "" : var__main_d0);
					((string[,])var__main_path)[(int)(((var__main_depth == "") ? 0d : double.Parse(var__main_depth, cul)) + (1d)), 0] = (var__main_d0 == null) ? "" : var__main_d0;
					double var__main_lastdepth = (var__main_depth == "") ? 0d : double.Parse(var__main_depth, cul);

					for(double var__main_j = 0d; var__main_j <= var__main_lastdepth; var__main_j++)
					{
						var__main_p0 = ((string[,])this.var__main_path)[(int)var__main_j, 0];
						var__main_p1 = ((string[,])this.var__main_path)[(int)var__main_j, 1];
						var__main_pn = ((string[,])this.var__main_path)[(int)(var__main_j + (1d)), 0];
						// Each step names the transfer station, found at row j's line and station
						// index in staier, and the next line from liner at row j + 1's line.
						var__main_station = ((string[,])this.var__main_staier)[(int)((var__main_p0 == null) ? 0d : double.Parse((var__main_p0 == "") ? "0" : var__main_p0, cul)), 
							(int)((var__main_p1 == null) ? 0d : double.Parse((var__main_p1 == "") ? "0" : var__main_p1, cul))];
						var__main_line = ((string[])this.var__main_liner)[(int)((var__main_pn == null) ? 0d : double.Parse((var__main_pn == "") ? "0" : var__main_pn, cul))];

						var__main_parts = new String[8];
						var__main_parts[0] = (var__main_text);
						var__main_parts[1] = (var__main_station == null) ? "" : var__main_station;
						var__main_parts[2] = "下车，换乘";
						var__main_parts[3] = (var__main_line == null) ? "" : var__main_line;
						var__main_parts[4] = "\r\n从";
						var__main_parts[5] = (var__main_line == null) ? "" : var__main_line;
						var__main_parts[6] = (var__main_station == null) ? "" : var__main_station;
						var__main_parts[7] = "上车， 到";
						var__main_text = (var__main_parts[0] + var__main_parts[1] + var__main_parts[2] + var__main_parts[3] + 
							var__main_parts[4] + var__main_parts[5] + var__main_parts[6] + var__main_parts[7]);
					}

				}

				var__main_parts = new string[5];
				var__main_parts[0] = (var__main_text);
				var__main_temp = ((string[,])this.var__main_staier)[(int)var__main_dline, (int)var__main_dstation];
				var__main_parts[1] = (var__main_temp == null) ? "" : var__main_temp;
				var__main_parts[2] = "下车\r\n总共 ";
				var__main_parts[3] = (var__main_stops);
				var__main_parts[4] = " 站， 约";
				var__main_text = (var__main_parts[0] + var__main_parts[1] + var__main_parts[2] + var__main_parts[3] + var__main_parts[4]);
				// The estimate is 2.75 minutes per stop; 7 stops give 19.25.
				var__main_minutes = (((double.Parse(var__main_stops == "" ? "0" : var__main_stops, cul)) * (2.75d)).ToString(cul));

				// The estimate is rounded up to the next listed band. 19.25 fails < 15 and passes
				// < 30, so the 30-minute text is added. 1 stop gives 2.75 and the 5-minute text,
				// and a search result of "100" gives 275, which falls through to the last branch.
				if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (5d))
				{
					var__main_text = (var__main_text + " 5 分钟");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (10d))
				{
					var__main_text = (var__main_text + " 10 分钟");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (15d))
				{
					var__main_text = (var__main_text + " 15 分钟");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (30d))
				{
					var__main_text = (var__main_text + " 30 分钟");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (45d))
				{
					var__main_text = (var__main_text + " 45 分钟");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (65d))
				{
					var__main_text = (var__main_text + " 1 小时");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (95d))
				{
					var__main_text = (var__main_text + " 1 小时 30 分钟");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (135d))
				{
					var__main_text = (var__main_text + " 2 小时");
				}
				else if((double.Parse(var__main_minutes == "" ? "0" : var__main_minutes, cul)) < (160d))
				{
					var__main_text = (var__main_text + " 2 小时 30 分钟");
				}
				else
				{
					var__main_text = (var__main_text + " > 3 小时");
				}

				this.__main_labresult.Text = (var__main_text);
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_interchange");
				return "";
			}
		}

		/// <summary>
		/// Registers all 26 subs in htSubs under their own names. It then creates the form, the
		/// result panel, label and image, the timer, seven image buttons and seven menu items, sets
		/// their properties, and adds each one to its parent and to htControls. It must run before
		/// any sub, since the subs reach these controls through the fields set here.
		/// </summary>
		private void initialize()
		{
			this.htSubs.Add((object)"__main_mrequery_click", (object)(new b4p.del0(this.__main_mrequery_click)));
			this.htSubs.Add((object)"__main_frmmain_mousedown", (object)(new b4p.del2(this.__main_frmmain_mousedown)));
			this.htSubs.Add((object)"__main_imgbt1_click", (object)(new b4p.del0(this.__main_imgbt1_click)));
			this.htSubs.Add((object)"__main_downb_buttondown", (object)(new b4p.del0(this.__main_downb_buttondown)));
			this.htSubs.Add((object)"__main_mexit_click", (object)(new b4p.del0(this.__main_mexit_click)));
			this.htSubs.Add((object)"__main_init", (object)(new b4p.del0(this.__main_init)));
			this.htSubs.Add((object)"__main_letscreenline", (object)(new b4p.del0(this.__main_letscreenline)));
			this.htSubs.Add((object)"__main_imgbt5_click", (object)(new b4p.del0(this.__main_imgbt5_click)));
			this.htSubs.Add((object)"__main_imgbt2_click", (object)(new b4p.del0(this.__main_imgbt2_click)));
			this.htSubs.Add((object)"__main_mupdate_click", (object)(new b4p.del0(this.__main_mupdate_click)));
			this.htSubs.Add((object)"__main_frmmain_show", (object)(new b4p.del0(this.__main_frmmain_show)));
			this.htSubs.Add((object)"__main_app_start", (object)(new b4p.del0(this.__main_app_start)));
			this.htSubs.Add((object)"__main_drawscreen", (object)(new b4p.del1(this.__main_drawscreen)));
			this.htSubs.Add((object)"__main_mabout_click", (object)(new b4p.del0(this.__main_mabout_click)));
			this.htSubs.Add((object)"__main_imgbt4_click", (object)(new b4p.del0(this.__main_imgbt4_click)));
			this.htSubs.Add((object)"__main_showresult", (object)(new b4p.del0(this.__main_showresult)));
			this.htSubs.Add((object)"__main_mhotkey_click", (object)(new b4p.del0(this.__main_mhotkey_click)));
			this.htSubs.Add((object)"__main_letscreenstation", (object)(new b4p.del1(this.__main_letscreenstation)));
			this.htSubs.Add((object)"__main_clickbutton", (object)(new b4p.del1(this.__main_clickbutton)));
			this.htSubs.Add((object)"__main_upb_buttondown", (object)(new b4p.del0(this.__main_upb_buttondown)));
			this.htSubs.Add((object)"__main_initinterchange", (object)(new b4p.del0(this.__main_initinterchange)));
			this.htSubs.Add((object)"__main_search", (object)(new b4p.del2(this.__main_search)));
			this.htSubs.Add((object)"__main_timthread_tick", (object)(new b4p.del0(this.__main_timthread_tick)));
			this.htSubs.Add((object)"__main_imgbt3_click", (object)(new b4p.del0(this.__main_imgbt3_click)));
			this.htSubs.Add((object)"__main_price", (object)(new b4p.del0(this.__main_price)));
			this.htSubs.Add((object)"__main_interchange", (object)(new b4p.del0(this.__main_interchange)));
			__main_frmmain = new CEnhancedForm(this);
			__main_frmmain.name = "__main_frmmain"; 
			__main_frmmain.Text = ("1.选择起点"); 
			__main_frmmain.BackColor = (System.Drawing.Color.FromArgb(-1973791)); 
			// Fills the form's graphics surface with its back colour across the form's full width
			// and height.
			__main_frmmain.graphics.FillRectangle(new SolidBrush(__main_frmmain.BackColor), 0,0, __main_frmmain.Width, __main_frmmain.Height); 
__main_frmmain.AddEvents();
htControls.Add(__main_frmmain.name,__main_frmmain);
__main_panelresult = new CEnhancedPanel(this);
__main_panelresult.name = "__main_panelresult"; 
// The panel starts hidden at (200, 200); __main_frmmain_show moves it to (0, 0). It is the same
// 240 × 270 size as the image inside it.
__main_panelresult.Left = int.Parse((200).ToString(cul)); 
__main_panelresult.Top = int.Parse((200).ToString(cul)); 
__main_panelresult.Width = int.Parse((240).ToString(cul)); 
__main_panelresult.Height = int.Parse((270).ToString(cul)); 
__main_panelresult.BackColor = (Color.FromArgb(-1)); 
__main_panelresult.Enabled = bool.Parse((true).ToString(cul)); 
__main_panelresult.Visible = bool.Parse((false).ToString(cul)); 
__main_panelresult.AddEvents();
__main_frmmain.Controls.Add(__main_panelresult);
htControls.Add(__main_panelresult.name,__main_panelresult);
__main_labresult = new CEnhancedLabel(this);
__main_labresult.name = "__main_labresult"; 
// The label sits inside the panel with a 10-pixel margin: 10 + 220 + 10 = 240 wide and 10 + 250 +
// 10 = 270 tall.
__main_labresult.Left = int.Parse((10).ToString(cul)); 
__main_labresult.Top = int.Parse((10).ToString(cul)); 
__main_labresult.Width = int.Parse((220).ToString(cul)); 
__main_labresult.Height = int.Parse((250).ToString(cul)); 
__main_labresult.Text = ("Result"); 
__main_labresult.BackColor = (Color.FromArgb(-1)); 
__main_labresult.ForeColor = (Color.FromArgb(-16777216)); 
__main_labresult.Enabled = bool.Parse((true).ToString(cul)); 
__main_labresult.Visible = bool.Parse((true).ToString(cul)); 
__main_labresult.Font = new System.Drawing.Font(__main_labresult.Font.Name, float.Parse((12).ToString(cul)), __main_labresult.Font.Style); 
__main_panelresult.Controls.Add(__main_labresult);
htControls.Add(__main_labresult.name,__main_labresult);
// The image fills the whole panel and draws a bitmap loaded from the embedded resources.
__main_imgresult = new CEnhancedImage(this);
__main_imgresult.name = "__main_imgresult"; 
__main_imgresult.Left = int.Parse((0).ToString(cul)); 
__main_imgresult.Top = int.Parse((0).ToString(cul)); 
__main_imgresult.Width = int.Parse((240).ToString(cul)); 
__main_imgresult.Height = int.Parse((270).ToString(cul)); 
__main_imgresult.BackColor = (Color.FromArgb(-657956)); 
__main_imgresult.Enabled = bool.Parse((true).ToString(cul)); 
__main_imgresult.Visible = bool.Parse((true).ToString(cul)); 
__main_imgresult.MyImageMode = ("cCenterImage"); 
__main_imgresult.MyBitmap = Other.GetBitmapFromResource("b4p.bg.bmp"); 
__main_imgresult.AddEvents();
__main_panelresult.Controls.Add(__main_imgresult);
htControls.Add(__main_imgresult.name,__main_imgresult);
// The timer is created disabled with a 500 ms interval; __main_frmmain_show enables it.
__main_timthread = new CEnhancedTimer(this);
__main_timthread.name = "__main_timthread"; 
__main_timthread.Enabled = bool.Parse((false).ToString(cul)); 
__main_timthread.Interval = int.Parse((500).ToString(cul)); 
__main_timthread.AddEvents();
htControls.Add(__main_timthread.name,__main_timthread);
// The five item buttons get Top values 24, 68, 112, 156 and 200, each 44 high. They sit between
// the up arrow at 0 and the down arrow at 244, both 24 high, so the stack ends at 268 pixels and
// is 240 wide.
__main_imgbt5 = new CEnhancedImageButton(this);
__main_imgbt5.name = "__main_imgbt5"; 
__main_imgbt5.Left = int.Parse((0).ToString(cul)); 
__main_imgbt5.Top = int.Parse((200).ToString(cul)); 
__main_imgbt5.Width = int.Parse((240).ToString(cul)); 
__main_imgbt5.Height = int.Parse((44).ToString(cul)); 
// The digit text only lasts until __main_drawscreen writes the first list items.
__main_imgbt5.Text = ("5"); 
__main_imgbt5.BackColor = (Color.FromArgb(-1973791)); 
__main_imgbt5.ForeColor = (Color.FromArgb(-15132391)); 
__main_imgbt5.imageMode = ("cCenterImage"); 
__main_imgbt5.Transparent = bool.Parse((false).ToString(cul)); 
__main_imgbt5.Enabled = bool.Parse((true).ToString(cul)); 
__main_imgbt5.Visible = bool.Parse((true).ToString(cul)); 
__main_imgbt5.MyBitmap = Other.GetBitmapFromResource("b4p.bm.bmp"); 
__main_imgbt5.Font = new System.Drawing.Font(__main_imgbt5.Font.Name, float.Parse((13).ToString(cul)), __main_imgbt5.Font.Style); 
__main_imgbt5.AddEvents();
__main_frmmain.Controls.Add(__main_imgbt5);
htControls.Add(__main_imgbt5.name,__main_imgbt5);
__main_imgbt4 = new CEnhancedImageButton(this);
__main_imgbt4.name = "__main_imgbt4"; 
__main_imgbt4.Left = int.Parse((0).ToString(cul)); 
__main_imgbt4.Top = int.Parse((156).ToString(cul)); 
__main_imgbt4.Width = int.Parse((240).ToString(cul)); 
__main_imgbt4.Height = int.Parse((44).ToString(cul)); 
__main_imgbt4.Text = ("4"); 
__main_imgbt4.BackColor = (Color.FromArgb(-1973791)); 
__main_imgbt4.ForeColor = (Color.FromArgb(-15132391)); 
__main_imgbt4.imageMode = ("cCenterImage"); 
__main_imgbt4.Transparent = bool.Parse((false).ToString(cul)); 
__main_imgbt4.Enabled = bool.Parse((true).ToString(cul)); 
__main_imgbt4.Visible = bool.Parse((true).ToString(cul)); 
__main_imgbt4.MyBitmap = Other.GetBitmapFromResource("b4p.bm.bmp"); 
__main_imgbt4.Font = new System.Drawing.Font(__main_imgbt4.Font.Name, float.Parse((13).ToString(cul)), __main_imgbt4.Font.Style); 
__main_imgbt4.AddEvents();
__main_frmmain.Controls.Add(__main_imgbt4);
htControls.Add(__main_imgbt4.name,__main_imgbt4);
__main_imgbt3 = new CEnhancedImageButton(this);
__main_imgbt3.name = "__main_imgbt3"; 
__main_imgbt3.Left = int.Parse((0).ToString(cul)); 
__main_imgbt3.Top = int.Parse((112).ToString(cul)); 
__main_imgbt3.Width = int.Parse((240).ToString(cul)); 
__main_imgbt3.Height = int.Parse((44).ToString(cul)); 
__main_imgbt3.Text = ("3"); 
__main_imgbt3.BackColor = (Color.FromArgb(-1973791)); 
__main_imgbt3.ForeColor = (Color.FromArgb(-15132391)); 
__main_imgbt3.imageMode = ("cCenterImage"); 
__main_imgbt3.Transparent = bool.Parse((false).ToString(cul)); 
__main_imgbt3.Enabled = bool.Parse((true).ToString(cul)); 
__main_imgbt3.Visible = bool.Parse((true).ToString(cul)); 
__main_imgbt3.MyBitmap = Other.GetBitmapFromResource("b4p.bm.bmp"); 
__main_imgbt3.Font = new System.Drawing.Font(__main_imgbt3.Font.Name, float.Parse((13).ToString(cul)), __main_imgbt3.Font.Style); 
__main_imgbt3.AddEvents();
__main_frmmain.Controls.Add(__main_imgbt3);
htControls.Add(__main_imgbt3.name,__main_imgbt3);
__main_imgbt2 = new CEnhancedImageButton(this);
__main_imgbt2.name = "__main_imgbt2"; 
__main_imgbt2.Left = int.Parse((0).ToString(cul)); 
__main_imgbt2.Top = int.Parse((68).ToString(cul)); 
__main_imgbt2.Width = int.Parse((240).ToString(cul)); 
__main_imgbt2.Height = int.Parse((44).ToString(cul)); 
__main_imgbt2.Text = ("2"); 
__main_imgbt2.BackColor = (Color.FromArgb(-1973791)); 
__main_imgbt2.ForeColor = (Color.FromArgb(-15132391)); 
__main_imgbt2.imageMode = ("cCenterImage"); 
__main_imgbt2.Transparent = bool.Parse((false).ToString(cul)); 
__main_imgbt2.Enabled = bool.Parse((true).ToString(cul)); 
__main_imgbt2.Visible = bool.Parse((true).ToString(cul)); 
__main_imgbt2.MyBitmap = Other.GetBitmapFromResource("b4p.bm.bmp"); 
__main_imgbt2.Font = new System.Drawing.Font(__main_imgbt2.Font.Name, float.Parse((13).ToString(cul)), __main_imgbt2.Font.Style); 
__main_imgbt2.AddEvents();
__main_frmmain.Controls.Add(__main_imgbt2);
htControls.Add(__main_imgbt2.name,__main_imgbt2);
__main_imgbt1 = new CEnhancedImageButton(this);
__main_imgbt1.name = "__main_imgbt1"; 
__main_imgbt1.Left = int.Parse((0).ToString(cul)); 
__main_imgbt1.Top = int.Parse((24).ToString(cul)); 
__main_imgbt1.Width = int.Parse((240).ToString(cul)); 
__main_imgbt1.Height = int.Parse((44).ToString(cul)); 
__main_imgbt1.Text = ("1"); 
__main_imgbt1.BackColor = (Color.FromArgb(-1973791)); 
__main_imgbt1.ForeColor = (Color.FromArgb(-15132391)); 
__main_imgbt1.imageMode = ("cCenterImage"); 
__main_imgbt1.Transparent = bool.Parse((false).ToString(cul)); 
__main_imgbt1.Enabled = bool.Parse((true).ToString(cul)); 
__main_imgbt1.Visible = bool.Parse((true).ToString(cul)); 
__main_imgbt1.MyBitmap = Other.GetBitmapFromResource("b4p.bm.bmp"); 
__main_imgbt1.Font = new System.Drawing.Font(__main_imgbt1.Font.Name, float.Parse((13).ToString(cul)), __main_imgbt1.Font.Style); 
__main_imgbt1.AddEvents();
__main_frmmain.Controls.Add(__main_imgbt1);
htControls.Add(__main_imgbt1.name,__main_imgbt1);
// Down arrow at the bottom of the stack, with its image stretched over 240 × 24.
__main_downb = new CEnhancedImageButton(this);
__main_downb.name = "__main_downb"; 
__main_downb.Left = int.Parse((0).ToString(cul)); 
__main_downb.Top = int.Parse((244).ToString(cul)); 
__main_downb.Width = int.Parse((240).ToString(cul)); 
__main_downb.Height = int.Parse((24).ToString(cul)); 
__main_downb.Text = (""); 
__main_downb.BackColor = (Color.FromArgb(-16777216)); 
__main_downb.ForeColor = (Color.FromArgb(-16185549)); 
__main_downb.imageMode = ("cStretchImage"); 
__main_downb.Transparent = bool.Parse((false).ToString(cul)); 
__main_downb.Enabled = bool.Parse((true).ToString(cul)); 
__main_downb.Visible = bool.Parse((true).ToString(cul)); 
__main_downb.MyBitmap = Other.GetBitmapFromResource("b4p.d.bmp"); 
__main_downb.Font = new System.Drawing.Font(__main_downb.Font.Name, float.Parse((9).ToString(cul)), __main_downb.Font.Style); 
__main_downb.AddEvents();
__main_frmmain.Controls.Add(__main_downb);
htControls.Add(__main_downb.name,__main_downb);
// Up arrow at the top of the stack; __main_letscreenline hides it when the list starts.
__main_upb = new CEnhancedImageButton(this);
__main_upb.name = "__main_upb"; 
__main_upb.Left = int.Parse((0).ToString(cul)); 
__main_upb.Top = int.Parse((0).ToString(cul)); 
__main_upb.Width = int.Parse((240).ToString(cul)); 
__main_upb.Height = int.Parse((24).ToString(cul)); 
__main_upb.Text = (""); 
__main_upb.BackColor = (Color.FromArgb(-657931)); 
__main_upb.ForeColor = (Color.FromArgb(-16185549)); 
__main_upb.imageMode = ("cStretchImage"); 
__main_upb.Transparent = bool.Parse((false).ToString(cul)); 
__main_upb.Enabled = bool.Parse((true).ToString(cul)); 
__main_upb.Visible = bool.Parse((true).ToString(cul)); 
__main_upb.MyBitmap = Other.GetBitmapFromResource("b4p.u.bmp"); 
__main_upb.Font = new System.Drawing.Font(__main_upb.Font.Name, float.Parse((9).ToString(cul)), __main_upb.Font.Style); 
__main_upb.AddEvents();
__main_frmmain.Controls.Add(__main_upb);
htControls.Add(__main_upb.name,__main_upb);
// Menus are attached by name: this item and __main_mnu go on the form, and the rest go under
// __main_mnu, which is created before the items that name it.
__main_mrequery = new CEnhancedMenu(this);
__main_mrequery.name = "__main_mrequery"; 
__main_mrequery.Text = ("重新查询"); 
__main_mrequery.Enabled = bool.Parse((true).ToString(cul)); 
__main_mrequery.Checked = bool.Parse((false).ToString(cul)); 
__main_mrequery.AddToObject("__main_frmmain");
__main_mrequery.AddEvents();
htControls.Add(__main_mrequery.name,__main_mrequery);
__main_mnu = new CEnhancedMenu(this);
__main_mnu.name = "__main_mnu"; 
__main_mnu.Text = ("菜单"); 
__main_mnu.Enabled = bool.Parse((true).ToString(cul)); 
__main_mnu.Checked = bool.Parse((false).ToString(cul)); 
__main_mnu.AddToObject("__main_frmmain");
__main_mnu.AddEvents();
htControls.Add(__main_mnu.name,__main_mnu);
__main_mupdate = new CEnhancedMenu(this);
__main_mupdate.name = "__main_mupdate"; 
__main_mupdate.Text = ("更新"); 
__main_mupdate.Enabled = bool.Parse((true).ToString(cul)); 
__main_mupdate.Checked = bool.Parse((false).ToString(cul)); 
__main_mupdate.AddToObject("__main_mnu");
__main_mupdate.AddEvents();
htControls.Add(__main_mupdate.name,__main_mupdate);
__main_mabout = new CEnhancedMenu(this);
__main_mabout.name = "__main_mabout"; 
__main_mabout.Text = ("关于..."); 
__main_mabout.Enabled = bool.Parse((true).ToString(cul)); 
__main_mabout.Checked = bool.Parse((false).ToString(cul)); 
__main_mabout.AddToObject("__main_mnu");
__main_mabout.AddEvents();
htControls.Add(__main_mabout.name,__main_mabout);
__main_mhotkey = new CEnhancedMenu(this);
__main_mhotkey.name = "__main_mhotkey"; 
__main_mhotkey.Text = ("快捷键"); 
__main_mhotkey.Enabled = bool.Parse((true).ToString(cul)); 
__main_mhotkey.Checked = bool.Parse((false).ToString(cul)); 
__main_mhotkey.AddToObject("__main_mnu");
__main_mhotkey.AddEvents();
htControls.Add(__main_mhotkey.name,__main_mhotkey);
__main_mf2 = new CEnhancedMenu(this);
__main_mf2.name = "__main_mf2"; 
// In Windows Forms menus, an item whose text is "-" is shown as a separator line.
__main_mf2.Text = ("-"); 
__main_mf2.Enabled = bool.Parse((true).ToString(cul)); 
__main_mf2.Checked = bool.Parse((false).ToString(cul)); 
__main_mf2.AddToObject("__main_mnu");
__main_mf2.AddEvents();
htControls.Add(__main_mf2.name,__main_mf2);
__main_mexit = new CEnhancedMenu(this);
__main_mexit.name = "__main_mexit"; 
__main_mexit.Text = ("退出"); 
__main_mexit.Enabled = bool.Parse((true).ToString(cul)); 
__main_mexit.Checked = bool.Parse((false).ToString(cul)); 
__main_mexit.AddToObject("__main_mnu");
__main_mexit.AddEvents();
htControls.Add(__main_mexit.name,__main_mexit);

		}
	}
}
