/*
 * Paints a background rectangle either with a horizontal two-colour gradient or with an attached
 * control's own BackColor. The owning control registers itself through SetControl and calls Draw
 * from its painting code. Each property setter stores the new value and then invalidates that
 * control, so a change shows on the next repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Solririo.PRPExplorer.HexBox
{
	public class LinearGradientStyle
	{
		#region Variables

		private bool _useLinearGradient;
		private Color _backColor1;
		private Color _backColor2;

		private Control _control;
		#endregion Variables

		#region Constructors

		/// <summary>
		/// The colours match the DefaultValue attributes below, so a designer treats them as
		/// unchanged; the gradient flag stays false.
		/// </summary>
		public LinearGradientStyle()
		{
			_backColor1 = Color.Blue;
			_backColor2 = Color.CornflowerBlue;
		}

		public LinearGradientStyle(bool useLinearGradient, Color backColor1, Color backColor2)
		{
			_useLinearGradient = useLinearGradient;
			_backColor1 = backColor1;
			_backColor2 = backColor2;
		}

		#endregion Constructors

		#region Internals

		/// <summary>
		/// This must be called before Draw runs with the gradient off, because that branch reads
		/// the control's BackColor.
		/// </summary>
		internal void SetControl(Control control)
		{
			_control = control;
		}

		internal void Draw(Graphics g, Rectangle rect)
		{
			if (_useLinearGradient)
			{
				// The brush spans rect itself, so BackColor1 sits at the left edge and BackColor2
				// at the right.
				LinearGradientBrush brush = new LinearGradientBrush(rect, _backColor1, _backColor2, LinearGradientMode.Horizontal);
				g.FillRectangle(brush, rect);
				brush.Dispose();
			}
			else
			{
				SolidBrush brush = new SolidBrush(_control.BackColor);
				g.FillRectangle(brush, rect);
				brush.Dispose();
			}
		}

		#endregion Internals

		#region Properties

		[DefaultValue(typeof(Color), "CornflowerBlue")]
		public Color BackColor2
		{
			set
			{
				_backColor2 = value;
				if (_control != null) _control.Invalidate();
			}
			get
			{
				return _backColor2;
			}
		}

		[DefaultValue(typeof(Color), "Blue")]
		public Color BackColor1
		{
			set
			{
				_backColor1 = value;
				if (_control != null) _control.Invalidate();
			}
			get
			{
				return _backColor1;
			}
		}

		[DefaultValue(false)]
		public bool UseLinearGradient
		{
			set
			{
				_useLinearGradient = value;
				if (_control != null) _control.Invalidate();
			}
			get
			{
				return _useLinearGradient;
			}
		}

		#endregion Properties
	}
}
