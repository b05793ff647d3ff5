/*
 * Holds integer part and state identifiers for scroll bars, arrow buttons, size boxes, menus, list
 * boxes and tabs, grouped by name prefix. Every group numbers from zero, so the same value appears
 * in several groups and only means something alongside the group it is read with. The class has no
 * instance state or methods.
 */
using System;

namespace TelsaNex.VisualStyles
{
    internal sealed class Schema20
    {
        /// <summary>
        /// Scroll bar parts; the thumb, track and gripper parts come in horizontal and vertical
        /// pairs.
        /// </summary>
        public const Int32 SCROLLBAR_PART_ARROWBTN = 0;
        public const Int32 SCROLLBAR_PART_THUMBBTNHORZ = 1;
        public const Int32 SCROLLBAR_PART_THUMBBTNVERT = 2;
        public const Int32 SCROLLBAR_PART_LOWERTRACKHORZ = 3;
        public const Int32 SCROLLBAR_PART_UPPERTRACKHORZ = 4;
        public const Int32 SCROLLBAR_PART_LOWERTRACKVERT = 5;
        public const Int32 SCROLLBAR_PART_UPPERTRACKVERT = 6;
        public const Int32 SCROLLBAR_PART_GRIPPERHORZ = 7;
        public const Int32 SCROLLBAR_PART_GRIPPERVERT = 8;
        public const Int32 SCROLLBAR_PART_SIZEBOX = 9;
        /// <summary>
        /// Arrow button states form four blocks of four, up, down, left and right, each ordered
        /// normal, hot, pressed, disabled, so a value is direction index times four plus the state
        /// offset; left pressed is 2 * 4 + 2 = 10.
        /// </summary>
        public const Int32 ARROWBTN_STATE_UPNORMAL = 0;
        public const Int32 ARROWBTN_STATE_UPHOT = 1;
        public const Int32 ARROWBTN_STATE_UPPRESSED = 2;
        public const Int32 ARROWBTN_STATE_UPDISABLED = 3;
        public const Int32 ARROWBTN_STATE_DOWNNORMAL = 4;
        public const Int32 ARROWBTN_STATE_DOWNHOT = 5;
        public const Int32 ARROWBTN_STATE_DOWNPRESSED = 6;
        public const Int32 ARROWBTN_STATE_DOWNDISABLED = 7;
        public const Int32 ARROWBTN_STATE_LEFTNORMAL = 8;
        public const Int32 ARROWBTN_STATE_LEFTHOT = 9;
        public const Int32 ARROWBTN_STATE_LEFTPRESSED = 10;
        public const Int32 ARROWBTN_STATE_LEFTDISABLED = 11;
        public const Int32 ARROWBTN_STATE_RIGHTNORMAL = 12;
        public const Int32 ARROWBTN_STATE_RIGHTHOT = 13;
        public const Int32 ARROWBTN_STATE_RIGHTPRESSED = 14;
        public const Int32 ARROWBTN_STATE_RIGHTDISABLED = 15;
        /// <summary>
        /// Hover states sit after all sixteen directional states, at 16 plus the direction index;
        /// right hover is 16 + 3 = 19.
        /// </summary>
        public const Int32 ARROWBTN_STATE_UPHOVER = 16;
        public const Int32 ARROWBTN_STATE_DOWNHOVER = 17;
        public const Int32 ARROWBTN_STATE_LEFTHOVER = 18;
        public const Int32 ARROWBTN_STATE_RIGHTHOVER = 19;
        /// <summary>
        /// Scroll bar states put hover after disabled, unlike the arrow button layout.
        /// </summary>
        public const Int32 SCROLLBAR_STATE_NORMAL = 0;
        public const Int32 SCROLLBAR_STATE_HOT = 1;
        public const Int32 SCROLLBAR_STATE_PRESSED = 2;
        public const Int32 SCROLLBAR_STATE_DISABLED = 3;
        public const Int32 SCROLLBAR_STATE_HOVER = 4;
        /// <summary>
        /// Size box states give only the alignment side.
        /// </summary>
        public const Int32 SIZEBOX_STATE_RIGHTALIGN = 0;
        public const Int32 SIZEBOX_STATE_LEFTALIGN = 1;
        /// <summary>
        /// Menu parts, separate from the menu states further down.
        /// </summary>
        public const Int32 MENU_PART_MENUITEM = 0;
        public const Int32 MENU_PART_MENUDROPDOWN = 1;
        public const Int32 MENU_PART_MENUBARITEM = 2;
        public const Int32 MENU_PART_MENUBARDROPDOWN = 3;
        public const Int32 MENU_PART_CHEVRON = 4;
        public const Int32 MENU_PART_SEPARATOR = 5;
        /// <summary>
        /// The first four list box parts are border variants chosen by which scroll bars are shown;
        /// the item part follows them.
        /// </summary>
        public const Int32 LISTBOX_PART_BORDER_HSCROLL = 0;
        public const Int32 LISTBOX_PART_BORDER_HVSCROLL = 1;
        public const Int32 LISTBOX_PART_BORDER_NOSCROLL = 2;
        public const Int32 LISTBOX_PART_BORDER_VSCROLL = 3;
        public const Int32 LISTBOX_PART_ITEM = 4;
        /// <summary>
        /// List box item states start at hot, and the group has no plain normal state.
        /// </summary>
        public const Int32 LISTBOX_ITEM_STATE_HOT = 0;
        public const Int32 LISTBOX_ITEM_STATE_HOTSELECTED = 1;
        public const Int32 LISTBOX_ITEM_STATE_SELECTED = 2;
        public const Int32 LISTBOX_ITEM_STATE_SELECTEDNOTFOCUS = 3;
        /// <summary>
        /// The first four tab item parts cover the edge variants: none, left, right, both.
        /// </summary>
        public const Int32 TABP_TABITEM = 0;
        public const Int32 TABP_TABITEMLEFTEDGE = 1;
        public const Int32 TABP_TABITEMRIGHTEDGE = 2;
        public const Int32 TABP_TABITEMBOTHEDGE = 3;
        /// <summary>
        /// Top tab items repeat the same edge order four higher, so top right edge is 2 + 4 = 6.
        /// </summary>
        public const Int32 TABP_TOPTABITEM = 4;
        public const Int32 TABP_TOPTABITEMLEFTEDGE = 5;
        public const Int32 TABP_TOPTABITEMRIGHTEDGE = 6;
        public const Int32 TABP_TOPTABITEMBOTHEDGE = 7;
        public const Int32 TABP_PANE = 8;
        public const Int32 TABP_BODY = 9;
        public const Int32 TABP_AEROWIZARDBODY = 10;
        /// <summary>
        /// Menu states, numbered from zero like every other group here.
        /// </summary>
        public const Int32 MENU_STATE_NORMAL = 0;
        public const Int32 MENU_STATE_SELECTED = 1;
        public const Int32 MENU_STATE_DEMOTED = 2;
    }
}
