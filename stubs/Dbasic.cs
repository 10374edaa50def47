// Stand-in for the runtime that src/b4p.cs.cs was generated against (namespaces Dbasic and
// Dbasic.EnhancedControls). It holds only the members b4p.cs.cs calls, on plain WinForms.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Dbasic
{
	public interface IStream
	{
		void Close();
	}

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path, Encoding encoding) : base(path, encoding)
		{
		}
	}

	public class CStreamRandom : FileStream, IStream
	{
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access)
		{
		}
	}

	public class CCompareNumbers
	{
	}

	public class Other
	{
		b4p b4p;

		public Other(b4p b4p)
		{
			this.b4p = b4p;
		}

		public void Shell(string file, string args)
		{
			System.Diagnostics.Process.Start(file, args);
		}

		public string IsNumber(string text)
		{
			double number;
			return double.TryParse(text, NumberStyles.Float, b4p.cul, out number) ? "true" : "false";
		}

		/// <summary>
		/// Returns the length characters stored at position of the stream, fewer at its end.
		/// </summary>
		public string GetString(FileStream stream, long position, int length)
		{
			byte[] buffer = new byte[length];
			stream.Position = position;
			return b4p.ae.GetString(buffer, 0, stream.Read(buffer, 0, length));
		}

		public Bitmap GetBitmapFromResource(string name)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
	}
}

namespace Dbasic.EnhancedControls
{
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName, string subName);
	}

	/// <summary>
	/// Connects the events of the program's objects to its subs, which htSubs holds by name.
	/// </summary>
	public class CEnhancedObject
	{
		// The b4p event names and the .NET events that raise them.
		static readonly Hashtable events = new Hashtable { { "show", "Shown" }, { "mousedown", "MouseDown" },
			{ "buttondown", "MouseDown" }, { "click", "Click" }, { "tick", "Tick" } };

		b4p b4p;

		// The objects given an event here, by name.
		public Hashtable htShemotAzamim = new Hashtable();

		public CEnhancedObject(b4p b4p)
		{
			this.b4p = b4p;
		}

		/// <summary>
		/// Connects each event of control to the sub named name_event, where htSubs holds one.
		/// </summary>
		public void AddEvents(object control, string name)
		{
			foreach(string eventName in events.Keys)
			{
				if(b4p.htSubs.Contains(name + "_" + eventName))
				{
					AddRunTimeEvent(control, name, eventName, name + "_" + eventName);
				}
			}
		}

		public void AddRunTimeEvent(object control, string name, string eventName, string subName)
		{
			EventInfo info = control.GetType().GetEvent((string)events[eventName]);
			info.AddEventHandler(control, Delegate.CreateDelegate(info.EventHandlerType,
				new CEvent((Delegate)b4p.htSubs[subName]), typeof(CEvent).GetMethod("Raise")));
			htShemotAzamim[name] = control;
		}

		class CEvent
		{
			Delegate sub;

			public CEvent(Delegate sub)
			{
				this.sub = sub;
			}

			// A sub with two parameters gets the mouse position as x and y.
			public void Raise(object sender, EventArgs e)
			{
				if(sub is b4p.del2)
				{
					MouseEventArgs mouse = (MouseEventArgs)e;
					((b4p.del2)sub)(mouse.X.ToString(b4p.cul), mouse.Y.ToString(b4p.cul));
				}
				else
				{
					((b4p.del0)sub)();
				}
			}
		}
	}

	public class CEnhancedForm : Form, IEnhancedControl
	{
		b4p b4p;
		public string name;
		public Graphics graphics;

		public CEnhancedForm(b4p b4p)
		{
			this.b4p = b4p;
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
		}

		/// <summary>
		/// The first form shown is the main form, which b4p's constructor runs. The client area
		/// is set here, under the menu that initialize() has added by now.
		/// </summary>
		public void show()
		{
			ClientSize = new Size(240, 268);
			if(b4p.mainForm == null)
			{
				b4p.mainForm = this;
				b4p.shownForm = this;
			}
			else
			{
				Show();
			}
		}

		public void close()
		{
			Close();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if(this == b4p.mainForm)
			{
				b4p.CloseProgram();
			}
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedPanel : Panel, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedPanel(b4p b4p)
		{
			this.b4p = b4p;
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedLabel : Label
	{
		public string name;

		public CEnhancedLabel(b4p b4p)
		{
		}
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedImage(b4p b4p)
		{
			this.b4p = b4p;
		}

		public Bitmap MyBitmap
		{
			get { return (Bitmap)Image; }
			set { Image = value; }
		}

		// "cCenterImage", "cStretchImage", ...: the PictureBoxSizeMode after the "c".
		public string MyImageMode
		{
			get { return "c" + SizeMode; }
			set { SizeMode = (PictureBoxSizeMode)Enum.Parse(typeof(PictureBoxSizeMode), value.Substring(1)); }
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedTimer : System.Windows.Forms.Timer, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedTimer(b4p b4p)
		{
			this.b4p = b4p;
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	/// <summary>
	/// A button that draws MyBitmap centred ("cCenterImage") or stretched ("cStretchImage"), with
	/// its Text over it. When Transparent, the bitmap's pixels of b4p.transColor are not drawn.
	/// </summary>
	public class CEnhancedImageButton : Button, IEnhancedControl
	{
		b4p b4p;
		public string name;
		public string imageMode;
		public bool Transparent;
		public Bitmap MyBitmap;

		public CEnhancedImageButton(b4p b4p)
		{
			this.b4p = b4p;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(BackColor);
			if(MyBitmap != null)
			{
				Rectangle area = ClientRectangle;
				if(imageMode == "cCenterImage")
				{
					area = new Rectangle((Width - MyBitmap.Width) / 2, (Height - MyBitmap.Height) / 2, MyBitmap.Width, MyBitmap.Height);
				}
				ImageAttributes attributes = new ImageAttributes();
				if(Transparent)
				{
					attributes.SetColorKey(b4p.transColor, b4p.transColor);
				}
				e.Graphics.DrawImage(MyBitmap, area, 0, 0, MyBitmap.Width, MyBitmap.Height, GraphicsUnit.Pixel, attributes);
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedMenu : MenuItem, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedMenu(b4p b4p)
		{
			this.b4p = b4p;
		}

		/// <summary>
		/// Adds this item to the main menu of the form, or under the menu item, named parentName.
		/// </summary>
		public void AddToObject(string parentName)
		{
			object parent = b4p.htControls[parentName];
			if(parent is Form)
			{
				if(((Form)parent).Menu == null)
				{
					((Form)parent).Menu = new MainMenu();
				}
				((Form)parent).Menu.MenuItems.Add(this);
			}
			else
			{
				((MenuItem)parent).MenuItems.Add(this);
			}
		}

		public void AddEvents()
		{
			b4p.CEnhancedObject.AddEvents(this, name);
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}
}
