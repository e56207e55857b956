/*
 * Draws a byte array as rows of a hex offset, sixteen hex pairs and their printable characters.
 * The user moves a caret with the mouse, arrow and page keys, or the wheel. The caret offset and
 * the top visible line are the shared state: SelectionStart clamps the caret and scrolls to it,
 * and TopLine clamps the first row and keeps the scroll bar in step. Typed hex digits overwrite
 * the caret byte in place, high nibble first, and raise DataChanged.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Solririo.PRPExplorer.HexBox
{
	/// <summary>
	/// Shows bytes as offsets, hex and characters, sixteen a line, and lets hex digits typed at
	/// the caret overwrite them.
	/// </summary>
	public class HexBox : Control
	{
		private const int WM_MOUSEWHEEL = 0x020A;
		private const int BytesPerLine = 16;

		private byte[] _data = new byte[0];
		private long _caret;
		private bool _lowNibble;
		private int _topLine;
		private VScrollBar _scroll = new VScrollBar();
		private LinearGradientStyle _style = new LinearGradientStyle();

		public event EventHandler DataChanged;

		public HexBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			Font = new Font(FontFamily.GenericMonospace, 9);
			BackColor = SystemColors.Window;
			_style.SetControl(this);
			_scroll.Dock = DockStyle.Right;
			_scroll.ValueChanged += new EventHandler(scroll_ValueChanged);
			Controls.Add(_scroll);
		}

		public LinearGradientStyle BackgroundStyle
		{
			get { return _style; }
		}

		public byte[] Data
		{
			get { return _data; }
			set
			{
				_data = value ?? new byte[0];
				_caret = 0;
				_lowNibble = false;
				UpdateScroll();
				Invalidate();
			}
		}

		/// <summary>
		/// The offset of the byte at the caret; setting it scrolls that byte into view.
		/// </summary>
		public long SelectionStart
		{
			get { return _caret; }
			set
			{
				// The caret is clamped to the last byte, or to 0 when there is no data; with 20
				// bytes, 25 becomes 19. Any move restarts digit entry at the high nibble.
				_caret = Math.Max(0, Math.Min(value, Math.Max(0, _data.Length - 1)));
				_lowNibble = false;
				int line = (int)(_caret / BytesPerLine);
				if (line < _topLine || line >= _topLine + VisibleLines)
					TopLine = line;
				Invalidate();
			}
		}

		private int LineHeight
		{
			get { return Font.Height; }
		}

		private int CharWidth
		{
			get { return (int)Math.Ceiling(Font.Size * 0.85); }
		}

		private int VisibleLines
		{
			get { return Math.Max(1, ClientSize.Height / LineHeight); }
		}

		private int LineCount
		{
			get { return (_data.Length + BytesPerLine - 1) / BytesPerLine; }
		}

		private int TopLine
		{
			get { return _topLine; }
			set
			{
				// The top line is clamped so the last page stays full: 100 lines with 20 visible
				// allow 0..80. Setting the scroll bar raises ValueChanged, which sets TopLine to
				// the same value and stops there.
				_topLine = Math.Max(0, Math.Min(value, Math.Max(0, LineCount - VisibleLines)));
				if (_scroll.Value != _topLine)
					_scroll.Value = Math.Min(_topLine, _scroll.Maximum);
				Invalidate();
			}
		}

		private void UpdateScroll()
		{
			_scroll.Minimum = 0;
			_scroll.Maximum = Math.Max(0, LineCount - 1);
			_scroll.LargeChange = VisibleLines;
			TopLine = _topLine;
		}

		private void scroll_ValueChanged(object sender, EventArgs e)
		{
			TopLine = _scroll.Value;
		}

		protected override void OnResize(EventArgs e)
		{
			UpdateScroll();
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			_style.Draw(e.Graphics, ClientRectangle);
			int cw = CharWidth;
			Brush text = new SolidBrush(ForeColor);
			Brush gray = new SolidBrush(SystemColors.GrayText);
			// One line more than fits is drawn, so a partly visible last row is filled.
			for (int line = _topLine; line < LineCount && line < _topLine + VisibleLines + 1; line++)
			{
				int y = (line - _topLine) * LineHeight;
				int start = line * BytesPerLine;
				e.Graphics.DrawString(start.ToString("X8"), Font, gray, 0, y);
				StringBuilder chars = new StringBuilder();
				for (int i = start; i < start + BytesPerLine && i < _data.Length; i++)
				{
					// Eight offset digits and two spaces take ten columns, and each byte takes two
					// digits and a space, so byte 5 of a line starts at column 25.
					int x = cw * (10 + 3 * (i - start));
					if (i == _caret)
						e.Graphics.FillRectangle(Focused ? SystemBrushes.Highlight : Brushes.LightGray, x - 1, y, cw * 2 + 2, LineHeight);
					e.Graphics.DrawString(_data[i].ToString("X2"), Font, i == _caret && Focused ? SystemBrushes.HighlightText : text, x, y);
					// Only printable ASCII, 0x20 to 0x7E, shows as itself; every other byte shows
					// as a dot.
					chars.Append(_data[i] >= 0x20 && _data[i] < 0x7F ? (char)_data[i] : '.');
				}
				e.Graphics.DrawString(chars.ToString(), Font, text, cw * (11 + 3 * BytesPerLine), y);
			}
			text.Dispose();
			gray.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			// Clicks map back through the same column layout, the row is added to the top line,
			// and SelectionStart clamps any offset past the data.
			int column = (e.X / CharWidth - 10) / 3;
			if (column >= 0 && column < BytesPerLine)
				SelectionStart = (long)(_topLine + e.Y / LineHeight) * BytesPerLine + column;
			base.OnMouseDown(e);
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_MOUSEWHEEL)
			{
				// The high word of WParam is the signed wheel delta, 120 per notch. Each notch
				// scrolls three lines, and a positive delta scrolls up.
				short delta = (short)Util.HiWord((int)m.WParam.ToInt64());
				TopLine = _topLine - delta / 120 * 3;
				return;
			}
			base.WndProc(ref m);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys are claimed as input keys so they reach OnKeyDown instead of moving focus
			// to another control.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left: SelectionStart = _caret - 1; break;
				case Keys.Right: SelectionStart = _caret + 1; break;
				case Keys.Up: SelectionStart = _caret - BytesPerLine; break;
				case Keys.Down: SelectionStart = _caret + BytesPerLine; break;
				case Keys.PageUp: SelectionStart = _caret - BytesPerLine * VisibleLines; break;
				case Keys.PageDown: SelectionStart = _caret + BytesPerLine * VisibleLines; break;
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			int digit = Uri.IsHexDigit(e.KeyChar) ? Uri.FromHex(e.KeyChar) : -1;
			if (digit >= 0 && _caret < _data.Length)
			{
				byte b = _data[_caret];
				// For example, on 0x3C, typing A gives 0xAC and waits for the low nibble; typing F
				// then gives 0xAF and moves on. On the last byte the move clamps to the same byte,
				// so the next digit starts again at its high nibble.
				_data[_caret] = _lowNibble ? (byte)((b & 0xF0) | digit) : (byte)((b & 0x0F) | (digit << 4));
				if (_lowNibble)
					SelectionStart = _caret + 1;
				else
					_lowNibble = true;
				Invalidate();
				if (DataChanged != null)
					DataChanged(this, EventArgs.Empty);
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}
}
