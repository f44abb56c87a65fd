/*
 * Adds type-ahead matching to WinForms comboboxes by hooking their key, text, selection, drop-down
 * and validation events. An AddComboBox overload decides which handlers are attached: the
 * key-press matcher OnKeyUp or OnKeyUpAllowNew, paired with OnKeyDownAllowExistingOnly or
 * OnKeyDown. All handlers share the fields of one decorator instance. So the typed buffer cBoxText
 * and the last selected text lastValidKeys are shared by every combobox registered with that
 * instance, such as the static Decorator. KeyDown runs before the KeyPress it produces, which is
 * how OnKeyDown arms callbackPending for OnKeyUpAllowNew to consume. On validation the decorator
 * can fall back to the item matching lastValidKeys when the text matches no item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace ControlLibrary
{
	/// <summary>
	/// Provides extended auto complete functionality for Comboboxes that have a datasource specified.
	/// </summary>
	public class AutoCompleteDecorator
	{
		/// <summary>
		/// Shared instance; every combobox added through it shares the fields below with the others
		/// added through it.
		/// </summary>
		public static AutoCompleteDecorator Decorator = new AutoCompleteDecorator();

        /// <summary>
        /// Read after the callback in OnKeyUpAllowNew: false marks that key press as handled and
        /// stops further matching.
        /// </summary>
        bool mValidInteraction;
        public bool ValidInteraction
        {
            get { return mValidInteraction; }
            set { mValidInteraction = value; }
        }

		bool mSupressMessage = false;

        /// <summary>
        /// Setting this flag suppresses restoring the last selection when the combobox is validated
        /// </summary>
        public bool SupressMessage
        {
            get { return mSupressMessage; }
            set { mSupressMessage = value; }
        }
		
		/// <summary>
		/// When false, a keystroke that matches no item reselects the item starting with
		/// lastValidKeys, or clears the text if none does. The constructor sets it true, so this
		/// fallback is off unless a caller turns it on.
		/// </summary>
		bool mNoSupressWords = false;
        public bool NoSupressWords
        {
            get { return mNoSupressWords; }
            set { mNoSupressWords = value; }
        }

		/// <summary>
		/// Text shown at the last selection change; used as the fallback by validation and by
		/// unmatched keys.
		/// </summary>
		string lastValidKeys;
		/// <summary>
		/// Characters typed so far, matched against the items with FindString. It is reset on
		/// backspace, on drop-down close and whenever the box text becomes empty.
		/// </summary>
		string cBoxText;
		string findStr;
		/// <summary>
		/// Set by OnKeyPressDigitsOnly on backspace; while it is true, CBCombobox_TextUpdate clears
		/// the text on every update.
		/// </summary>
		bool inputSearchOn;
		bool allowOnlyCaps;
		int prevSelectedIndex;
		/// <summary>
		/// Set true in the constructor and not changed elsewhere in this class; it gates the revert
		/// in OnValidating.
		/// </summary>
		bool revertOnInvalid;
		/// <summary>
		/// Set by the AddComboBox overloads that install OnKeyUp, and never reset, so it then holds
		/// for all comboboxes of this instance. It suppresses the SelectedIndex reset on backspace
		/// and delete and enables the validation revert.
		/// </summary>
		bool autoDropDown;
		/// <summary>
		/// Armed by OnKeyDown when a callback is set, and consumed by the next OnKeyUpAllowNew.
		/// </summary>
		bool callbackPending;

        public AutoCompleteDecorator()
        {
			revertOnInvalid = true;
			lastValidKeys = string.Empty;
			cBoxText = string.Empty;
			mNoSupressWords = true;
			prevSelectedIndex = -1;
			findStr = string.Empty;
        }
        /// <summary>
        /// Invoked with the pressed key when a key press follows a key down
        /// </summary>
        public EventHandler CallBackEventHandler;

		/// <summary>
		/// Fires when the combobox text changes. Clears the text when no item
		/// starts with the typed text.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="g"></param>
		void CBCombobox_TextUpdate(object e, EventArgs g)
		{
			
			ComboBox cmb;

			cmb = (ComboBox)e;
			// FindString is a case-insensitive prefix search. With items "Apple" and "Banana",
			// typing "xq" gives -1 and the text is cleared.
			int selIndex = cmb.FindString(cmb.Text);

			if ((selIndex <= -1) || inputSearchOn)
			{
				cmb.Text = string.Empty;
			}
		}

		public void AddComboBox(ComboBox comboBox, TextUpdateMode mode)
		{
			//If mode is AllowOnlyExisting, install the allow-only-existing handlers
			if (mode == TextUpdateMode.AllowOnlyExisting)
			{
				// Sets autoDropDown for the whole decorator, not just for this combobox.
				autoDropDown = true;
				comboBox.AutoCompleteMode = AutoCompleteMode.Append;
				comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				// Each handler is removed before it is added, so calling AddComboBox again on the
				// same combobox does not attach it twice; the same pattern recurs in the other
				// overloads.
				comboBox.TextUpdate -= new EventHandler(CBCombobox_TextUpdate);
				comboBox.TextUpdate += new EventHandler(CBCombobox_TextUpdate);
				comboBox.SelectedIndexChanged -= new EventHandler(CBCombobox_SelectedIndexChanged);
				comboBox.DropDownClosed -= new EventHandler(CBCombobox_DropDownClosed);
				comboBox.Validating -= new CancelEventHandler(OnValidating);
				comboBox.KeyDown -= new KeyEventHandler(OnKeyDownAllowExistingOnly);
				comboBox.KeyPress -= new KeyPressEventHandler(OnKeyUp);
				comboBox.KeyPress += new KeyPressEventHandler(OnKeyUp);
				comboBox.Validating += new CancelEventHandler(OnValidating);
				comboBox.KeyDown += new KeyEventHandler(OnKeyDownAllowExistingOnly);
				comboBox.SelectedIndexChanged += new EventHandler(CBCombobox_SelectedIndexChanged);
				comboBox.DropDownClosed += new EventHandler(CBCombobox_DropDownClosed);
				// An empty menu replaces the default text-box context menu.
				comboBox.ContextMenu = new ContextMenu();
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			}
			//If mode is AllowNew, only append matching list items while typing
			else if (mode == TextUpdateMode.AllowNew)
			{
				comboBox.AutoCompleteMode = AutoCompleteMode.Append;
				comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
			}

		}

		/// <summary>
        /// Registers the autocomplete handlers for a combobox that accepts new entries.
		/// </summary>
		/// <param name="comboBox"></param>
		public void AddComboBox(ComboBox comboBox, bool alloNew)
		{
			// Installs OnKeyUpAllowNew with OnKeyDown, the pair that drives the
			// CallBackEventHandler hook, and leaves autoDropDown unchanged.
			comboBox.SelectedIndexChanged -= new EventHandler(CBCombobox_SelectedIndexChanged);
			comboBox.DropDownClosed -= new EventHandler(CBCombobox_DropDownClosed);
			comboBox.KeyPress -= new KeyPressEventHandler(OnKeyUpAllowNew);
			comboBox.Validating -= new CancelEventHandler(OnValidating);
			comboBox.KeyDown -= new KeyEventHandler(OnKeyDown);
			comboBox.TextUpdate -= new EventHandler(CBCombobox_TextUpdate);
			comboBox.KeyPress += new KeyPressEventHandler(OnKeyUpAllowNew);
			comboBox.Validating += new CancelEventHandler(OnValidating);
			comboBox.KeyDown += new KeyEventHandler(OnKeyDown);
			comboBox.SelectedIndexChanged += new EventHandler(CBCombobox_SelectedIndexChanged);
			comboBox.DropDownClosed += new EventHandler(CBCombobox_DropDownClosed);
			comboBox.ContextMenu = new ContextMenu();

		}

        /// <summary>
        /// Detaches the five handlers that the bool overload of AddComboBox attaches.
        /// </summary>
        public void RemoveCombo(ComboBox comboBox)
        {
            comboBox.SelectedIndexChanged -= new EventHandler(CBCombobox_SelectedIndexChanged);
            comboBox.DropDownClosed -= new EventHandler(CBCombobox_DropDownClosed);
            comboBox.KeyPress -= new KeyPressEventHandler(OnKeyUpAllowNew);
            comboBox.Validating -= new CancelEventHandler(OnValidating);
            comboBox.KeyDown -= new KeyEventHandler(OnKeyDown);

        }

        /// <summary>
        /// Write-only; OnKeyUpAllowNew reads it to upper-case typed text that matches no item.
        /// </summary>
        public bool AllowOnlyCaps
        {
            set { this.allowOnlyCaps = value; }
        }

        /// <summary>
		/// Adds the autocompete functionality to a combobox. 
		/// </summary>
		/// <param name="comboBox"></param>
		public void AddComboBox(ComboBox comboBox)
		{
			comboBox.SelectedIndexChanged -= new EventHandler(CBCombobox_SelectedIndexChanged);
			autoDropDown = true;
			comboBox.DropDownClosed -= new EventHandler(CBCombobox_DropDownClosed);
			comboBox.KeyPress -= new KeyPressEventHandler(OnKeyUp);
			comboBox.Validating -= new CancelEventHandler(OnValidating);
			comboBox.KeyDown -= new KeyEventHandler(OnKeyDownAllowExistingOnly);
			comboBox.KeyPress += new KeyPressEventHandler(OnKeyUp);
			comboBox.Validating += new CancelEventHandler(OnValidating);
			comboBox.KeyDown += new KeyEventHandler(OnKeyDownAllowExistingOnly);
			comboBox.SelectedIndexChanged += new EventHandler(CBCombobox_SelectedIndexChanged);
			comboBox.DropDownClosed += new EventHandler(CBCombobox_DropDownClosed);
			comboBox.ContextMenu = new ContextMenu();
		}


		/// <summary>
		/// Lets only digits through; backspace starts a new search
		/// </summary>
		/// <param name="e"></param>
		/// <param name="g"></param>
		void OnKeyPressDigitsOnly(object e, KeyPressEventArgs g)
		{
			// Every key press starts with the flag off, so only a backspace (char 8) turns it on.
			// Any non-digit, backspace included, is marked handled and dropped.
			inputSearchOn = false;
			if (char.IsControl(g.KeyChar))
			{
				if (g.KeyChar == 8)
				{
					this.inputSearchOn = true;
					g.Handled = true;
				}
			}
			if (!char.IsDigit(g.KeyChar))
			{
				g.Handled = true;
			}
		}


		void CBCombobox_DropDownClosed(object e, EventArgs g)
		{
			ComboBox comboBox;
			comboBox = (ComboBox)e;

			// When raised off the UI thread, the handler re-enters itself there through Invoke;
			// every handler below repeats this.
			if (comboBox.InvokeRequired == true)
			{
				object[] pList = { e, g };
				comboBox.Invoke(new EventHandler(CBCombobox_DropDownClosed), pList);
				return;
			}
			// If the text equals an item exactly but nothing is selected, that item is selected.
			// Otherwise FindStringExact gives -1 and the selection stays cleared.
			if(comboBox.Text != string.Empty)
			{
				if(comboBox.SelectedIndex == -1)
					comboBox.SelectedIndex = comboBox.FindStringExact(comboBox.Text);
			}
			// Closing the list ends the current typed sequence.
			cBoxText = string.Empty;
		}

		void CBCombobox_SelectedIndexChanged(object e,EventArgs g)
		{
			ComboBox comboBox;
			comboBox = (ComboBox)e;
			if (comboBox.InvokeRequired == true)
			{
				object[] pList = { e, g };
				comboBox.Invoke(new EventHandler(CBCombobox_SelectedIndexChanged), pList);
				return;
			}
			// Each selection change records the shown text as the revert target.
			lastValidKeys = comboBox.Text.ToString();
		}


		protected void OnValidating(object sender, CancelEventArgs e)
		{
			ComboBox comboBox;
			int sInex;
			comboBox = (ComboBox)sender;

			if (comboBox.InvokeRequired == true)
			{
				object[] pList = {  sender, e};
				comboBox.Invoke(new CancelEventHandler(OnValidating), pList);
				return;
			}
			// SupressMessage skips the revert entirely.
			if (mSupressMessage)
				return;
			if (revertOnInvalid)
			{
				// An exact (case-insensitive) match keeps the text. Otherwise, with autoDropDown
				// set, the first item starting with lastValidKeys is selected; for example, text
				// "Ap" with lastValidKeys "Apple" reselects "Apple".
				sInex = comboBox.FindStringExact(comboBox.Text);
				if ((sInex == -1) && autoDropDown)
					comboBox.SelectedIndex = comboBox.FindString(lastValidKeys);
			}
		}

		/// <summary>
		/// Walks up the Parent chain recursively. It returns the first UserControl, the control
		/// itself included, or null once the chain ends without one.
		/// </summary>
		private System.Windows.Forms.UserControl ConvertCntrlToUsrCntrl(Control userCtrl)
		{
			if( userCtrl == null )
				return null;
			if (userCtrl is System.Windows.Forms.UserControl)

				return (System.Windows.Forms.UserControl)userCtrl;
			else
				return ConvertCntrlToUsrCntrl(userCtrl.Parent);
		}

		protected void OnKeyDown(object sender, KeyEventArgs e)
		{
			ComboBox cmb;
			cmb = (ComboBox)sender;
			if (cmb.InvokeRequired == true)
			{
				object[] pList = { sender, e };
				cmb.Invoke(new KeyEventHandler(OnKeyDown), pList);
				return;
			}

			// Remember the typed text while the caret is at its end.
			if (cmb.SelectionStart == cmb.Text.Length)
				cBoxText = cmb.Text;

			// Backspace restarts matching; the selection is reset only when autoDropDown is off.
			if (e.KeyData == Keys.Back)
			{
				cBoxText = string.Empty;
				if (!autoDropDown)
					cmb.SelectedIndex = -1;
			}
			else if (e.KeyData == Keys.Delete)
			{
				// Remove the selected part of the text and keep the rest.
				if ((cmb.Text != string.Empty) && (cmb.SelectedText != string.Empty))
				{
					// Only the highlighted span is removed.
					string remainingText = cmb.Text.Remove(cmb.SelectionStart, cmb.SelectionLength);
					// The selection is cleared before the text is set, so the shown text no longer
					// belongs to an item. For example, "Apple" with "ple" highlighted leaves "Ap".
					cmb.SelectedIndex = -1;
					cmb.Text = remainingText;
					e.Handled = true;
				}
			}
			else if ((e.KeyData == Keys.Up)   ||
					(e.KeyData == Keys.Down)  ||
					 (e.KeyData == Keys.End)  ||
					 (e.KeyData == Keys.Home) ||
					 (e.KeyData == Keys.Prior)||
					 (e.KeyData == Keys.Next) ||
					 (e.KeyData == Keys.Left) ||
					 (e.KeyData == Keys.Right))
			{
					// In editable styles the current text becomes the buffer, so typing continues
					// from it; in DropDownList the buffer is cleared.
					if (cmb.DropDownStyle != ComboBoxStyle.DropDownList)
						cBoxText = cmb.Text;
					else
						cBoxText = string.Empty;
			}

			// A KeyPress, when one follows, comes after this KeyDown, so the flag tells
			// OnKeyUpAllowNew to call the callback for that key.
			if (CallBackEventHandler != null)
			{
				callbackPending = true;
			}
		}
		/// <summary>
		/// Delete and Backspace both wipe the whole text and the buffer instead of one character,
		/// and mark the key handled.
		/// </summary>
		protected void OnKeyDownAllowExistingOnly(object sender, KeyEventArgs e)
		{
			ComboBox cmb;
			cmb = (ComboBox)sender;
			if (cmb.InvokeRequired == true)
			{
				object[] pList = { sender, e };
				cmb.Invoke(new KeyEventHandler(OnKeyDownAllowExistingOnly), pList);
				return;
			}

			if (e.KeyData == Keys.Delete)
			{
				cBoxText = string.Empty;
				cmb.Text = string.Empty;
				if (!autoDropDown)
					cmb.SelectedIndex = -1;
				e.Handled = true;
			}
			else if (e.KeyData == Keys.Back)
			{
				cBoxText = string.Empty;
				cmb.Text = string.Empty;
				if (!autoDropDown)
					cmb.SelectedIndex = -1;
				e.Handled = true;
			}
		}


		protected void OnKeyUpAllowNew(object sender, KeyPressEventArgs e)
		{
			ComboBox cmb;
			int selIndex;
			int selStart;
			string testText;

			cmb = (ComboBox)sender;
			if (cmb.InvokeRequired == true)
			{
				object[] pList = { sender, e };
				cmb.Invoke(new KeyPressEventHandler(OnKeyUpAllowNew), pList);
				return;
			}

			// Calls the callback with the character as sender; ValidInteraction then decides
			// whether matching continues.
			if (callbackPending)
			{
				if (CallBackEventHandler != null)
				{
					CallBackEventHandler(e.KeyChar, null);
				}
				e.Handled = !ValidInteraction;
				callbackPending = false;
				if (e.Handled)
					return;
			}

			selStart = 0;
			// The key is consumed by default because the handler writes the text itself; only
			// Enter stays unhandled.
			e.Handled = true;
			if (e.KeyChar == '\r')
				e.Handled = false;

			// Two characters taken from string table entries return early, with the key left
			// handled.
			if (e.KeyChar == ((string)HiddenStrings.StringTable.GetString(126)).ToCharArray()[0])
				return;
			if (e.KeyChar == ((string)HiddenStrings.StringTable.GetString(132)).ToCharArray()[0])
				return;
			// Other control characters also return; only backspace (8) is passed back to the
			// control.
			if (char.IsControl(e.KeyChar))
			{
				if (e.KeyChar == 8)
					e.Handled = false;
				return;
			}

			// Add one character and try to match. 
			if (cmb.SelectionLength == cmb.Text.Length)
				cBoxText = string.Empty;
			// If the whole text was highlighted, the buffer restarts: typing "B" over a fully
			// selected "Apple" gives the buffer "B".
			cBoxText = cBoxText + e.KeyChar.ToString();
			testText = cBoxText;
			selStart = cmb.SelectionStart - 1;
			if (selStart < 0)
				selStart = 0;

			// Try to get an index of a match. (StartsWith)
			selIndex = cmb.FindString(testText);
			// On a match the item is selected and its untyped tail highlighted. For example,
			// buffer "Ba" on "Banana" highlights "nana", so the next key overwrites it.
			if (selIndex >= 0)
			{
				cmb.SelectedIndex = selIndex;
				// Show all the text and highlight the new text.
				cmb.Select(testText.Length, cmb.Text.Length);
			}
			else
			{
				// With a highlighted span, the typed character replaces it inside the current
				// text, and that text is matched again.
				if (cmb.SelectionLength > 0)
				{
					// Replace the highlighted text with the typed character.
					if ((cmb.Text.Length > cmb.SelectionStart) && (cmb.Text.Length > cmb.SelectionLength))
					{
						cBoxText = cmb.Text.Remove(cmb.SelectionStart, cmb.SelectionLength);
						cBoxText = cBoxText.Insert(cmb.SelectionStart, e.KeyChar.ToString());
					}
					string newText = cBoxText;
					int newIndex = cmb.FindString(cBoxText);
					if (newIndex >= 0)
					{
						cmb.SelectedIndex = newIndex;
						cmb.Select(newText.Length, cmb.Text.Length);
						return;
					}
				}

				// No match: a DropDownList drops the buffer, while an editable box shows the
				// buffer as free text with the caret at its end.
				if (cmb.DropDownStyle == ComboBoxStyle.DropDownList)
				{
					if (cBoxText.Length > 0)
						cBoxText = string.Empty;
				}
				else
				{
					cmb.SelectedIndex = -1;
					if (allowOnlyCaps)
						cmb.Text = cBoxText.ToUpper();
					else
						cmb.Text = cBoxText;
					cmb.SelectionStart = cBoxText.Length;
					cmb.Select();
				}

				// Optional fallback to lastValidKeys; if no item ends up selected, both text and
				// buffer are cleared.
				if (NoSupressWords == false)
				{
					selIndex = cmb.FindString(lastValidKeys);
					if (selIndex >= 0)
					{
						cmb.SelectedIndex = selIndex;
						cmb.Select(selStart, cmb.Text.Length);
					}
					if (cmb.SelectedIndex == -1)
					{
						cmb.Text = string.Empty;
						cBoxText = string.Empty;
					}
				}
			}

			// Keeps the buffer in step with an emptied box.
			if (cmb.Text == string.Empty)
				cBoxText = string.Empty;
		}


		/// <summary>
		/// Key-press matcher for boxes limited to existing items. It starts like OnKeyUpAllowNew,
		/// but a character that matches nothing is dropped from the buffer: "Bx" with no match
		/// returns to "B".
		/// </summary>
		protected void OnKeyUp(object sender, KeyPressEventArgs e)
		{
			ComboBox cmb;
			Int32 selIndex, selStart;
			string testText;

			cmb = (ComboBox)sender;
			if (cmb.InvokeRequired == true)
			{
				object[] pList = { sender, e };
				cmb.Invoke(new KeyPressEventHandler(OnKeyUp), pList);
				return;
			}

			int key = e.KeyChar;

			selStart = 0;
			e.Handled = true;
			if (e.KeyChar == '\r')
				e.Handled = false;

			if (e.KeyChar == ((string)HiddenStrings.StringTable.GetString(138)).ToCharArray()[0])
				return;
			if (e.KeyChar == ((string)HiddenStrings.StringTable.GetString(144)).ToCharArray()[0])
				return;
			if (char.IsControl(e.KeyChar))
			{
				if (key == 8)
					e.Handled = false;
				return;
			}

			// Add one character and try to match. 
			if (cmb.SelectionLength == cmb.Text.Length)
				cBoxText = string.Empty;
			cBoxText = cBoxText + e.KeyChar.ToString();
			testText = cBoxText;
			selStart = cmb.SelectionStart - 1;
			if (selStart < 0)
				selStart = 0;

			// Try to get an index of a match. (StartsWith)
			selIndex = cmb.FindString(testText);
			if (selIndex >= 0)
			{
				cmb.SelectedIndex = selIndex;
				// Show all the text and highlight the new text.
				cmb.Select(testText.Length, cmb.Text.Length);
			}
			else
			{
				// Take out one character and try to match.
				if (cBoxText.Length > 0)
					cBoxText = cBoxText.Remove(cBoxText.Length - 1);

				// Without autoDropDown, a miss clears the whole box and its selection.
				if (!autoDropDown)
				{
					cmb.SelectedIndex = -1;
					cmb.Text = string.Empty;
					cBoxText = string.Empty;
				}

				if (NoSupressWords == false)
				{
					// Moves selStart back up by one, to the caret position when the caret was past
					// 0.
					selStart++;
					selIndex = cmb.FindString(lastValidKeys);
					if (selIndex >= 0)
					{
						cmb.SelectedIndex = selIndex;
						cmb.Select(selStart, cmb.Text.Length);
					}
					if (cmb.SelectedIndex == -1)
					{
						cmb.Text = string.Empty;
						cBoxText = string.Empty;
					}
				}
			}

			if (cmb.Text == string.Empty)
				cBoxText = string.Empty;

			// After any of these four characters, the buffer is resynced to the shown text.
			if ((key == '#') || (key == '$') || (key == '\'') || (key == '%'))
				cBoxText = cmb.Text;
		}


	}
}
