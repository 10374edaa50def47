using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dbasic.Tests
{
	/// <summary>
	/// Runs the program on its own STA thread, as Main does, and acts on its UI thread.
	/// </summary>
	class Program : IDisposable
	{
		public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
		public readonly Thread Thread;
		public CEnhancedForm Form;
		b4p program;

		public Program(bool ready = true)
		{
			Thread = new Thread(() => new b4p(new string[0]));
			Thread.SetApartmentState(ApartmentState.STA);
			Thread.IsBackground = true;
			Thread.Start();
			if(ready)
			{
				Form = (CEnhancedForm)Find(f => f is CEnhancedForm && f.Visible);
				program = (b4p)typeof(CEnhancedForm).GetField("b4p", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
				FieldInfo depth = typeof(b4p).GetField("var__main_depth", BindingFlags.NonPublic | BindingFlags.Instance);
				Assert.True(SpinWait.SpinUntil(() => (string)depth.GetValue(program) == "-1", 10000));
			}
		}

		/// <summary>
		/// The open form that match accepts, waiting for it up to ms; null when none comes.
		/// </summary>
		public static Form Find(Func<Form, bool> match, int ms = 10000)
		{
			Form found = null;
			SpinWait.SpinUntil(() =>
			{
				try
				{
					found = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
				}
				catch(InvalidOperationException)
				{
				}
				return found != null;
			}, ms);
			return found;
		}

		public static Form Box(string caption, int ms = 10000)
		{
			return Find(f => !(f is CEnhancedForm) && f.Text == caption, ms);
		}

		// The text a message box shows, from its string fields.
		public static string Message(Form box)
		{
			return string.Join("\n", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
		}

		public static void Answer(Form box, DialogResult answer)
		{
			box.BeginInvoke((Action)(() => box.DialogResult = answer));
			SpinWait.SpinUntil(() => !box.Visible, 10000);
		}

		public T Get<T>(Func<T> get)
		{
			return (T)Form.Invoke(get);
		}

		public object this[string name]
		{
			get { return program.htControls[name]; }
		}

		public string Text(string name)
		{
			return Get(() => ((Control)this[name]).Text);
		}

		public bool Visible(string name)
		{
			return Get(() => ((Control)this[name]).Visible);
		}

		public string[] Buttons()
		{
			return Enumerable.Range(1, 5).Select(i => Text("__main_imgbt" + i)).ToArray();
		}

		// Fails, and does not wait on, a click whose sub leaves a box open.
		public void Click(string name)
		{
			Assert.True(Form.BeginInvoke((Action)(() => ((CEnhancedImageButton)this[name]).PerformClick())).AsyncWaitHandle.WaitOne(10000), name + " left a box open");
		}

		// Menu items run on the UI thread without waiting: their subs may open a modal box.
		public void Menu(string name)
		{
			Form.BeginInvoke((Action)(() => ((MenuItem)this[name]).PerformClick()));
		}

		public void Press(string bar)
		{
			Get(() => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(this[bar], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));
		}

		/// <summary>
		/// Picks start line and station, then destination line and station, each among the first
		/// five, and returns the result text.
		/// </summary>
		public string Route(int startLine, int startStation, int destLine, int destStation)
		{
			foreach(int pick in new[] { startLine, startStation, destLine, destStation })
			{
				Click("__main_imgbt" + (pick + 1));
			}
			return Text("__main_labresult");
		}

		// Ends the program through No in an error box left open or its exit menu, else by
		// closing its forms.
		public void Dispose()
		{
			Form error = Box("Basic4ppc", 0);
			if(error != null)
			{
				Answer(error, DialogResult.No);
			}
			else if(Form != null && Thread.IsAlive)
			{
				Menu("__main_mexit");
			}
			if(!Thread.Join(10000))
			{
				foreach(Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					form.BeginInvoke((Action)form.Close);
				}
				Thread.Join(10000);
			}
		}
	}

	public class ProgramTests
	{
		static readonly string[] lines = File.ReadAllLines(Path.Combine(Program.Folder, "ShMetro.data"));
		static readonly string[][] stations = Regex.Split(File.ReadAllText(Path.Combine(Program.Folder, "ShMetro.station")),
			@"^\d+\n", RegexOptions.Multiline).Skip(1).Select(s => s.TrimEnd('\n').Split('\n')).ToArray();

		/// <summary>
		/// The fare digit that ShMetro.price stores for station i of line a and station j of
		/// line b: blocks for the line pairs a &lt;= b in order, rows on the lower line.
		/// </summary>
		static string Fare(int a, int i, int b, int j)
		{
			if(a > b)
			{
				return Fare(b, j, a, i);
			}
			int offset = 0;
			for(int x = 0; x <= a; x++)
			{
				for(int y = x; y < (x == a ? b : lines.Length - 1); y++)
				{
					offset += stations[x].Length * stations[y].Length;
				}
			}
			return File.ReadAllText(Path.Combine(Program.Folder, "ShMetro.price")).Substring(offset + i * stations[b].Length + j, 1);
		}

		[Fact]
		public void StartShowsTheLinesToPickTheStartFrom()
		{
			using(Program program = new Program())
			{
				Assert.Equal(lines.Skip(1).Take(5), program.Buttons());
				Assert.Equal("1.选择起点", program.Get(() => program.Form.Text));
				Assert.False(program.Visible("__main_upb"));
			}
		}

		/// <summary>
		/// Starts the program with one data file moved away, answers the box it shows, and puts
		/// the file back. The program must end. window tells if its window showed with the box.
		/// </summary>
		static string BoxWithout(string file, string caption, DialogResult answer, out bool window)
		{
			string path = Path.Combine(Program.Folder, file);
			File.Move(path, path + ".away");
			try
			{
				using(Program program = new Program(false))
				{
					Form box = Program.Box(caption);
					string message = Program.Message(box);
					window = Program.Find(f => f is CEnhancedForm && f.Visible, 0) != null;
					Program.Answer(box, answer);
					Assert.True(program.Thread.Join(10000));
					return message;
				}
			}
			finally
			{
				File.Move(path + ".away", path);
			}
		}

		[Fact]
		public void MissingDataFileShowsTheBoxAndNoWindow()
		{
			bool window;
			Assert.Contains("数据文件丢失", BoxWithout("ShMetro.price", ": - (", DialogResult.OK, out window));
			Assert.False(window);
		}

		[Fact]
		public void ScrollsDownALongLineAndBackUp()
		{
			using(Program program = new Program())
			{
				program.Click("__main_imgbt1");
				Assert.Equal(stations[0].Take(5), program.Buttons());
				program.Press("__main_downb");
				Assert.Equal(stations[0].Skip(5).Take(5), program.Buttons());
				Assert.True(program.Visible("__main_upb"));
				program.Press("__main_downb");
				Assert.Equal(stations[0].Skip(stations[0].Length - 5), program.Buttons());
				Assert.False(program.Visible("__main_downb"));
				program.Press("__main_upb");
				program.Press("__main_upb");
				Assert.Equal(stations[0].Take(5), program.Buttons());
				Assert.False(program.Visible("__main_upb"));
				Assert.True(program.Visible("__main_downb"));
			}
		}

		[Theory]
		[InlineData(0, 0, 3, 3, "从Line 1Xinzhuang上车， 到Anyi下车，换乘Line 4\r\n从Line 4Anyi上车， 到Lancun Road下车\r\n总共 5 站， 约 15 分钟")]
		[InlineData(1, 0, 4, 0, "从Line 2Songhong Road上车， 到Yuyan下车，换乘Line 4\r\n从Line 4Yuyan上车， 到Baoan下车，换乘Line 5\r\n从Line 5Baoan上车， 到Minhang Center下车\r\n总共 8 站， 约 30 分钟")]
		[InlineData(2, 0, 0, 0, "从Line 3Jiangwan Town上车， 到Dapu下车，换乘Line 2\r\n从Line 2Dapu上车， 到Yuyan下车，换乘Line 4\r\n从Line 4Yuyan上车， 到Anyi下车，换乘Line 1\r\n从Line 1Anyi上车， 到Xinzhuang下车\r\n总共 10 站， 约 30 分钟")]
		public void RouteNamesTheChangesFareStopsAndTime(int startLine, int startStation, int destLine, int destStation, string route)
		{
			using(Program program = new Program())
			{
				string result = program.Route(startLine, startStation, destLine, destStation);
				Assert.Equal(stations[startLine][startStation] + "→" + stations[destLine][destStation] + "\r\n票价 "
					+ Fare(startLine, startStation, destLine, destStation) + " 元\r\n" + route, result);
				Assert.Equal("查询结果", program.Get(() => program.Form.Text));
			}
		}

		[Theory]
		[InlineData(1, "总共 4 站， 约 15 分钟")]
		[InlineData(3, "总共  站， 约 5 分钟")]
		public void TripOnOneLineCountsStopsButOnTheLoopLine(int line, string stops)
		{
			using(Program program = new Program())
			{
				Assert.EndsWith("\r\n" + stops, program.Route(line, 0, line, 4));
			}
		}

		[Fact]
		public void RequeryGoesBackToTheStart()
		{
			using(Program program = new Program())
			{
				program.Route(0, 0, 1, 0);
				program.Menu("__main_mrequery");
				Assert.False(program.Visible("__main_panelresult"));
				Assert.Equal("1.选择起点", program.Get(() => program.Form.Text));
				Assert.Equal(lines.Skip(1).Take(5), program.Buttons());
				program.Click("__main_imgbt1");
				Assert.Equal(stations[0].Take(5), program.Buttons());
			}
		}

		[Theory]
		[InlineData("__main_mabout", "ShMetroLine", "\r\nSample network 2026-12\r\n")]
		[InlineData("__main_mhotkey", "快捷键（sp)", "按键#： 下翻")]
		public void MenuOpensItsBox(string item, string caption, string text)
		{
			using(Program program = new Program())
			{
				program.Menu(item);
				Form box = Program.Box(caption);
				Assert.Contains(text, Program.Message(box));
				Program.Answer(box, DialogResult.OK);
			}
		}

		[Fact]
		public void UpdateStartsTheBrowserOnlyOnYes()
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			string stubs = Path.GetFullPath(Path.Combine(Program.Folder, "../../../../stubs"));
			try
			{
				using(Program program = new Program())
				{
					Environment.SetEnvironmentVariable("PATH", path);
					program.Menu("__main_mupdate");
					Program.Answer(Program.Box("ShMetroLline"), DialogResult.No);
					Assert.Null(Program.Box("Basic4ppc", 2000));
					program.Menu("__main_mupdate");
					Program.Answer(Program.Box("ShMetroLline"), DialogResult.Yes);
					Form error = Program.Box("Basic4ppc");
					Assert.Contains("__main_mupdate_click", Program.Message(error));
					Program.Answer(error, DialogResult.Yes);
					Environment.SetEnvironmentVariable("PATH", stubs + ":" + path);
					program.Menu("__main_mupdate");
					Program.Answer(Program.Box("ShMetroLline"), DialogResult.Yes);
					Assert.Null(Program.Box("Basic4ppc", 2000));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		// readOnly: another reader lets others only read the price file, as a folder the user
		// cannot write to does.
		[Theory]
		[InlineData(0, 0, 3, 4, false)]
		[InlineData(3, 4, 0, 0, false)]
		[InlineData(0, 0, 3, 4, true)]
		public void FareIsReadFromTheSameCellBothWays(int startLine, int startStation, int destLine, int destStation, bool readOnly)
		{
			using(Program program = new Program())
			using(readOnly ? new FileStream(Path.Combine(Program.Folder, "ShMetro.price"), FileMode.Open, FileAccess.Read, FileShare.Read) : null)
			{
				Assert.Contains("\r\n票价 " + Fare(0, 0, 3, 4) + " 元\r\n", program.Route(startLine, startStation, destLine, destStation));
			}
		}

		// Line 5 and Line 1 meet at Luban, 12 stops away; through Line 4 it is 8.
		[Fact]
		public void FirstDepthThatFindsARouteWins()
		{
			using(Program program = new Program())
			{
				string result = program.Route(4, 1, 0, 3);
				Assert.Contains("到Luban下车，换乘Line 1\r\n", result);
				Assert.Contains("总共 12 站", result);
			}
		}

		[Fact]
		public void ExitEndsTheProgram()
		{
			using(Program program = new Program())
			{
				program.Menu("__main_mexit");
				Assert.True(program.Thread.Join(10000));
			}
		}

		[Fact]
		public void ErrorInASubAsksToContinueAndNoEndsTheProgram()
		{
			bool window;
			string message = BoxWithout("ShMetro.station", "Basic4ppc", DialogResult.No, out window);
			Assert.Contains("__main_initinterchange", message);
			Assert.Contains("Continue?", message);
			// Before the window shows: another program holds the data file.
			using(new FileStream(Path.Combine(Program.Folder, "ShMetro.data"), FileMode.Open, FileAccess.Read, FileShare.None))
			using(Program program = new Program(false))
			{
				Form box = Program.Box("Basic4ppc");
				Assert.Contains("sub __main_init.", Program.Message(box));
				Program.Answer(box, DialogResult.No);
				Assert.True(program.Thread.Join(10000));
			}
		}
	}
}
