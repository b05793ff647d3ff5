/*
 * Colors a standard text box by answering its reflected color messages. WndProc routes the two
 * reflected codes to handlers that set the text and background colors on the device context passed
 * in WParam, then return a brush handle as the message result. Window, WindowText and other system
 * colors are replaced by the renderer's equivalents. Any other background color gets one cached
 * brush, which is recreated when the color changes. Both handlers read the renderer, so Renderer
 * has to be assigned before these messages arrive.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using TelsaNex.Drawing;
using TelsaNex.VisualStyles;

using TelsaNex.UI.Interop;

namespace TelsaNex.UI {

    /// <summary>
    /// Customized extender implementation that supports the standard windows text box control.
    /// </summary>
    /// <filterpriority>2</filterpriority>
    internal sealed class GenericTextBoxExtender : WinFormsExtenderControl {

		/// <summary>
		/// Reflected color message codes that WndProc answers itself; neither is passed on to the
		/// base.
		/// </summary>
		private const int SM_REFLECT_CTLCOLOREDIT = 0x9133;
		private const int SM_REFLECT_CTLCOLORSTATIC = 0x9138;

		private ITextBoxRenderer _renderer;

		private TextBox _control;
		/// <summary>
		/// Brush for a non-system background color. This extender owns it and disposes it when it
		/// is replaced or on Dispose.
		/// </summary>
		private GDIBrush _customBkgrdBrush;

        public GenericTextBoxExtender(TextBox control)
            : base(control) {
			_control = control;
		}

		/// <summary>
		/// In design mode every message skips base.WndProc and goes straight to DefWndProc;
		/// otherwise only the two reflected codes are handled here.
		/// </summary>
		protected override void WndProc(ref Message m) {
			if(!base.DesignMode) {
                
				switch(m.Msg) {
					case SM_REFLECT_CTLCOLOREDIT: {
						SmReflectCtlColorEdit(ref m);
                        return;
					}
					case SM_REFLECT_CTLCOLORSTATIC: {
						SmReflectCtlColorStatic(ref m);
                        return;
					}
					default: {
						base.WndProc(ref m);
						return;
					}
				}
			}
            DefWndProc(ref m);
		}

        /// <summary>
        /// A disabled box gets only a background: Window maps to the renderer's disabled color and
        /// brush, other system colors to the renderer's table, and a custom color to the cached
        /// brush. An enabled read-only box also gets its text color, then the same background
        /// rules. An enabled, editable box leaves m.Result unchanged.
        /// </summary>
        private void SmReflectCtlColorStatic(ref Message m) {
            GDIColor foreColor = new GDIColor(_control.ForeColor);
            GDIColor backColor = new GDIColor(_control.BackColor);
            IntPtr hDC = m.WParam;
            if(!_control.Enabled) {
                if(backColor.ColorIndex == System.Drawing.KnownColor.Window) {
                    NativeMethods.SetBkColor(hDC, _renderer.DisabledBackColor.Value);
                    m.Result = _renderer.DisabledBkgrdBrush.Handle;
                    return;
                }
                if(backColor.IsSystemColor) {
                    NativeMethods.SetBkColor(hDC, _renderer.GetSystemColor(backColor.ColorIndex).Value);
                    m.Result = _renderer.GetSystemBrush(backColor.ColorIndex).Handle;
                    return;
                }
                NativeMethods.SetBkColor(hDC, backColor.Value);
                m.Result = this.GetCustomBkgrdBrush(backColor).Handle;
                return;
            }
            if(_control.ReadOnly) {
                if(foreColor.ColorIndex == System.Drawing.KnownColor.WindowText) {
                    NativeMethods.SetTextColor(hDC, _renderer.TextColor.Value);
                } else if(foreColor.IsSystemColor) {
                    NativeMethods.SetTextColor(hDC, _renderer.GetSystemColor(foreColor.ColorIndex).Value);
                } else {
                    NativeMethods.SetTextColor(hDC, foreColor.Value);
                }
                // For a read-only box the Window background still uses the renderer's disabled
                // color and brush, the same as a disabled box.
                if(backColor.ColorIndex == System.Drawing.KnownColor.Window) {
                    NativeMethods.SetBkColor(hDC, _renderer.DisabledBackColor.Value);
                    m.Result = _renderer.DisabledBkgrdBrush.Handle;
                    return;
                }
                if(backColor.IsSystemColor) {
                    NativeMethods.SetBkColor(hDC, _renderer.GetSystemColor(backColor.ColorIndex).Value);
                    m.Result = _renderer.GetSystemBrush(backColor.ColorIndex).Handle;
                    return;
                }
                NativeMethods.SetBkColor(hDC, backColor.Value);
                m.Result = this.GetCustomBkgrdBrush(backColor).Handle;
            }
        }

        /// <summary>
        /// WindowText and Window are tested before the general system-color check because they map
        /// to the renderer's own text and background colors rather than to GetSystemColor. Any
        /// other system color goes through the renderer's table, and a custom color is used as it
        /// is with the cached brush.
        /// </summary>
        private void SmReflectCtlColorEdit(ref Message m) {
            IntPtr hDC = m.WParam;
            GDIColor foreColor = new GDIColor(_control.ForeColor);
            GDIColor backColor = new GDIColor(_control.BackColor);
            if(foreColor.ColorIndex == System.Drawing.KnownColor.WindowText) {
                NativeMethods.SetTextColor(hDC, _renderer.TextColor.Value);
            } else if(foreColor.IsSystemColor) {
               NativeMethods.SetTextColor(hDC, _renderer.GetSystemColor(foreColor.ColorIndex).Value);
            } else {
                NativeMethods.SetTextColor(hDC, foreColor.Value);
            } 
            if(backColor.ColorIndex == System.Drawing.KnownColor.Window) {
                NativeMethods.SetBkColor(hDC, _renderer.BackColor.Value);
                m.Result = _renderer.BkgrdBrush.Handle;
                return;
            }
            if(backColor.IsSystemColor) {
                NativeMethods.SetBkColor(hDC, _renderer.GetSystemColor(backColor.ColorIndex).Value);
                m.Result = _renderer.GetSystemBrush(backColor.ColorIndex).Handle;
                return;
            }
            NativeMethods.SetBkColor(hDC, backColor.Value);
            m.Result = this.GetCustomBkgrdBrush(backColor).Handle;
        }

        public override object Renderer {
            get {
                return _renderer;
            }
            set {
                // The cast to ITextBoxRenderer runs before base.Renderer is set, so a renderer of
                // another type throws and the base is not updated.
                _renderer = (ITextBoxRenderer)value;
                base.Renderer = value;
            }
        }

		protected override void Dispose(bool disposing) {
			// Only the disposing path releases the cached brush and drops references; the
			// IsDisposed check stops a second call from disposing the brush again.
			if((disposing && !this.IsDisposed)) {
				if(_customBkgrdBrush != null)
					_customBkgrdBrush.Dispose();
                _control = null;
                _renderer = null;
                _customBkgrdBrush = null;
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Non-client metrics are recalculated and the window repainted both when the control is
        /// first hooked and when it is restored.
        /// </summary>
        protected override void InitializeControl(IntPtr handle) {
            base.InitializeControl(handle);
			this.UpdateNCMetrics();
			this.Invalidate();
        }

        protected override void RestoreControl(IntPtr handle) {
            base.RestoreControl(handle);
			this.UpdateNCMetrics();
            this.Invalidate();
        }

        /// <summary>
        /// Returns null for an empty color. Otherwise it creates the brush on first use and reuses
        /// it while the color stays the same. On a different color it disposes the brush and makes
        /// a new one, so a handle returned earlier is no longer valid.
        /// </summary>
        public GDIBrush GetCustomBkgrdBrush(GDIColor backColor) {
			if(backColor.IsEmpty) {
                return null;
            }
            if(_customBkgrdBrush == null) {
                _customBkgrdBrush = new GDIBrush(backColor);
            } else if(backColor != _customBkgrdBrush.Color) {
                _customBkgrdBrush.Dispose();
                _customBkgrdBrush = new GDIBrush(backColor);
            }
            return _customBkgrdBrush;
		}
	}
}
