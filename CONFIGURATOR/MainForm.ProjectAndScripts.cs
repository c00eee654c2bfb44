/*
 * Runs the main window's project commands and its scenario editor. These commands delete list
 * items only after checking what refers to them, create, open and save the configuration, switch
 * the controller's run state, and add or edit the if, then and else operators of scenarios. Every
 * handler reads and changes the shared DataBase collection, then calls the update methods to
 * rebuild the lists from it, so a change to DataBase is seen only after one of those refreshes.
 * Save, Save As and Build first copy the source editor text into the object named "ccpScript" and
 * then write XML. Controller commands copy Service.PortNum into the driver before each request and
 * confirm the new state by reading it back after a short wait.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DataLib;
using CompilerLib;

namespace CONFIGURATOR
{
	public partial class MainForm : System.Windows.Forms.Form
	{	
		#region Модуль редактирования сценариев

		/// <summary>
		/// поиск имени переменной в if, then и else сценариях
		/// </summary>
		/// <returns>
		/// True - если переменная найдена
		/// </returns>
		private bool scriptSearch(string Name)
		{
			// Goes through every object in DataBase and, for each Script, checks the four operand
			// fields of each operator in its if, then and else lists. An operand matches only when
			// it is a string equal to Name, because "as string" turns any other type into null.
			// The search stops at the first hit.
			foreach(BaseObject o in DataBase)
			{
				if (o is Script)
				{
					foreach(object obj in (o as Script).ifArray)
					{
						if((obj as Operator).LeftOperand1 as string == Name ||
							(obj as Operator).RightOperand1 as string == Name ||
							(obj as Operator).LeftOperand2 as string == Name ||
							(obj as Operator).RightOperand2 as string == Name)
						{
							// The warning is shown here, before returning, so callers act only on
							// the bool and the message appears at most once per search.
							MessageBox.Show("Элемент участвует в сценариях и не будет удален, пока он используется.", "Удаление элемента", MessageBoxButtons.OK, MessageBoxIcon.Question);
							return true;
						}
					}
					foreach(object obj in (o as Script).thenArray)
					{
						if((obj as Operator).LeftOperand1 as string == Name ||
							(obj as Operator).RightOperand1 as string == Name ||
							(obj as Operator).LeftOperand2 as string == Name ||
							(obj as Operator).RightOperand2 as string == Name)
						{
							MessageBox.Show("Элемент участвует в сценариях и не будет удален, пока он используется.", "Удаление элемента", MessageBoxButtons.OK, MessageBoxIcon.Question);
							return true;
						}
					}
					foreach(object obj in (o as Script).elseArray)
					{
						if((obj as Operator).LeftOperand1 as string == Name ||
							(obj as Operator).RightOperand1 as string == Name ||
							(obj as Operator).LeftOperand2 as string == Name ||
							(obj as Operator).RightOperand2 as string == Name)
						{
							MessageBox.Show("Элемент участвует в сценариях и не будет удален, пока он используется.", "Удаление элемента", MessageBoxButtons.OK, MessageBoxIcon.Question);
							return true;
						}
					}
				}
			}
			// Reached only when no operand in any scenario equals Name; no message has been shown
			// in this case.
			return false;
		}
		
		#endregion
		/// <summary>
		/// Deletes the object selected in the main list after the user confirms. A Device stays
		/// when any IRCommand names it in DeviceName. For every other case scriptSearch decides,
		/// and the object is removed only when no scenario operand refers to its name.
		/// </summary>
		private void удалитьToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.MainListView.SelectedItems.Count != 0)
			{
				if (MessageBox.Show("Вы уверены?", "Удаление элемента", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
				try
				{
					// The list shows object names, so the text of the first selected item is the
					// lookup key, and only that item is handled when several are selected.
					BaseObject o = DataBase.GetObjectByName(this.MainListView.SelectedItems[0].Text);

					if ( o is Device )
					{
						foreach( BaseObject obj in DataBase )
						{
							if ( obj is IRCommand )
							{
								// The first IRCommand found that is bound to this device stops the
								// delete, and its name is shown to the user.
								if ( (obj as IRCommand).DeviceName == o.Name )
								{
									MessageBox.Show("К данному ИК-модулю прикреплена ИК-команда: "+obj.Name);
									// Returning here skips updateItems, which is fine because
									// nothing was changed.
									return;
								}
							}
						}
					}

					// scriptSearch shows its own warning when it finds a use, so no message is
					// needed on this branch.
					if ( ! this.scriptSearch(o.Name) )
					{
						// Removal uses the same list text that served as the lookup key above.
						DataBase.RemoveObjectByName(this.MainListView.SelectedItems[0].Text);					
					}
					
				}
				catch
				{
					// Any exception from the lookup, the checks or the removal ends up here,
					// including a null o when the name is not found, since o.Name then throws.
					MessageBox.Show("Неизвестная ошибка. Удаление невозможно!", "ОШИБКА", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Runs after both success and failure, so after any delete attempt that passed the
				// reference checks the list again matches DataBase.
				this.updateItems();
			}

		}

		private void новыйToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Everything is cleared only after confirmation, and No is the default button. The
			// current file name is set to the unsaved marker "/", and every script editing control
			// is disabled until a script is selected.
			if (MessageBox.Show("Вы действительно хотите создать новую конфигурацию? Текущая будет потеряна!", "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				DataBase.Clear();
				DataBase.CurrFileName = "/";
				// The four views are rebuilt from the now empty DataBase before the editing
				// controls are disabled below.
				this.updateItems();
				this.updateScripts();
				this.updateScriptItems();
				this.UpdateccpScripte();
				this.toolAddOperator.Enabled = false;
				this.toolScriptName.Enabled = false;
				this.groupIf.Enabled = false;
				this.groupThen.Enabled = false;
				this.groupElse.Enabled = false;
				this.изменитьИмяToolStripMenuItem2.Enabled = false;
				this.ДобавитьToolStripMenuItem.Enabled = false;
				this.удалитьToolStripMenuItem.Enabled = false;
				this.поднятьToolStripMenuItem.Enabled = false;
				this.опуститьToolStripMenuItem.Enabled = false;
				this.toolStripButtonUp.Enabled = false;
				this.toolStripButtonDown.Enabled = false;
				this.toolStripButtonDel.Enabled = false;
				this.toolScriptName.Text = "Сценарий не выбран";
			}
		}

		private void открытьToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog leaves the open configuration and the window untouched.
			if (this.openFileDialogLd2.ShowDialog() == DialogResult.OK)
			{
				// The loader's result replaces the whole configuration. When it is null the open
				// project is kept and the views are not refreshed.
				DataLib.DataBase loaded = DataBase.Xml2Collection(this.openFileDialogLd2.FileName);
				if (loaded != null)
				{
					DataBase = loaded;
					// The title becomes the program name, " - " and the full path of the opened
					// file.
					this.Text = this._ConfiProgramName + " - " + this.openFileDialogLd2.FileName;			
					// Once CurrFileName holds a real path, a later Save writes straight to it
					// without asking.
					DataBase.CurrFileName = this.openFileDialogLd2.FileName;			
					this.updateItems();
					this.updateScripts();
					this.updateScriptItems();
					this.UpdateccpScripte();

					// After a load the list is put into small-icon mode with the same steps as
					// маленькиеИконкиToolStripMenuItem_Click.
					this.списокToolStripMenuItem.Checked=false;
					this.крупныеИконкиToolStripMenuItem.Checked=false;
					this.маленькиеИконкиToolStripMenuItem.Checked=true;
					this.MainListView.View=View.Details;
					this.MainListView.Columns.Add("Name");
					// Only the first column is sized, to the list width less 4 pixels, so one
					// headerless column fills the row.
					this.MainListView.Columns[0].Width=this.MainListView.Width-4;
					this.MainListView.HeaderStyle=ColumnHeaderStyle.None;
				}
			}
		}

		private void сохранитьToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			// The source editor text is kept in DataBase under the fixed name "ccpScript". The
			// first save creates that object, and later saves overwrite its Text, so it is written
			// into the XML with the rest of the configuration.
			BaseObject o = DataBase.GetObjectByName("ccpScript");
			if (o == null)
			{
				ccpScript script = new ccpScript();
				script.Text = SourceControl.Text;
				DataBase.Add(script);
			}
			else
			{
				(o as ccpScript).Text = SourceControl.Text;
			}
			
			// "/" marks a configuration that has never been saved, as set by the New command. Any
			// other value is a path, and the file is written there without a dialog.
			if (DataBase.CurrFileName != "/") 
				DataBase.Collection2Xml(DataBase.CurrFileName);	
			else
			{
				// For an unsaved configuration Save works like Save As. The title and CurrFileName
				// change only when the dialog is confirmed and Collection2Xml returns true, so a
				// failed write leaves the configuration marked unsaved.
				if (this.saveFileDialogLd2.ShowDialog() == DialogResult.OK)
					if (DataBase.Collection2Xml(saveFileDialogLd2.FileName))
					{
						this.Text = this._ConfiProgramName + " - " + this.saveFileDialogLd2.FileName;						
						DataBase.CurrFileName = this.saveFileDialogLd2.FileName;
					}
			}
		}

		/// <summary>
		/// Save As always asks for a path, even when CurrFileName is already set, after first
		/// syncing the ccpScript text the same way Save does.
		/// </summary>
		private void сохранитьКакToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			BaseObject o = DataBase.GetObjectByName("ccpScript");
			if (o == null)
			{
				ccpScript script = new ccpScript();
				script.Text = SourceControl.Text;
				DataBase.Add(script);
			}
			else
			{
				(o as ccpScript).Text = SourceControl.Text;
			}
			
			// When the user cancels or the write returns false, the title and CurrFileName still
			// point to the previous file.
			if (this.saveFileDialogLd2.ShowDialog() == DialogResult.OK)
				if (DataBase.Collection2Xml(this.saveFileDialogLd2.FileName))
				{
					this.Text = this._ConfiProgramName + " - " + this.saveFileDialogLd2.FileName;
					DataBase.CurrFileName = this.saveFileDialogLd2.FileName;
				}
		}

		private void toolStripMenuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			aboutBoxForm h = new aboutBoxForm();
			// Show is modeless, so each click opens another about window next to the main form.
			h.Show();
		}

		private void типыУстройствToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			showTypeForm stf = new showTypeForm();
			// ShowDialog blocks until the window closes. A form shown modally is not disposed on
			// close in WinForms, hence the explicit Dispose.
			stf.ShowDialog();
			stf.Dispose();
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			// Forces the if/then/else tab to repaint at the new size.
			tabIfThenElse.Refresh();
		}

		/// <summary>
		/// Toggles the controller based on the state read from the driver. State 0 sends a start
		/// request, 1 sends a pause request and 2 sends start again to resume. Every other value
		/// only shows the driver's ErrorMessage. The stop handler below expects state 0 afterwards,
		/// start expects 1 and pause expects 2.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{	
			// The driver holds its own port number, so copying Service.PortNum before each command
			// applies a port change made in the settings.
			if(Service.PLCDriver.PortNum != Service.PortNum)
				Service.PLCDriver.PortNum = Service.PortNum;
			switch (Service.PLCDriver.GetState())
			{
				case 0:
					if(!Service.PLCDriver.SetStartState())
						MessageBox.Show(Service.PLCDriver.ErrorMessage);
					else
					{
						// The UI thread sleeps 500 ms to give the controller time to switch before
						// the state is read again. The status is published only when the read
						// state is the one asked for, here 1 after a start request.
						Thread.Sleep(500);
						if(1 == Service.PLCDriver.GetState())
							this.publicateStateStatus();
						else
							MessageBox.Show("Не удалось запустить контроллер", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					break;
				case 1:
					if(!Service.PLCDriver.SetPauseState())
						MessageBox.Show(Service.PLCDriver.ErrorMessage);
					else
					{
						// After a pause request the state must read 2, otherwise a warning is
						// shown instead of updating the status.
						Thread.Sleep(500);
						if(2 == Service.PLCDriver.GetState())
							this.publicateStateStatus();
						else
							MessageBox.Show("Не удалось перевести контроллер в состояние ПАУЗА", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					break;
				case 2:
					if(!Service.PLCDriver.SetStartState())
						MessageBox.Show(Service.PLCDriver.ErrorMessage);
					else
					{
						// Resuming from state 2 uses the same start request and the same check for
						// state 1 as starting from state 0.
						Thread.Sleep(500);
						if(1 == Service.PLCDriver.GetState())
							this.publicateStateStatus();
						else
							MessageBox.Show("Не удалось запустить контроллер", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					break;
				default:
					MessageBox.Show(Service.PLCDriver.ErrorMessage, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
			}
		}

		/// <summary>
		/// Stop is sent whatever the current state is. Success is confirmed by reading state 0
		/// after a 200 ms wait, and only then is the status published.
		/// </summary>
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			if(Service.PLCDriver.PortNum != Service.PortNum)
				Service.PLCDriver.PortNum = Service.PortNum;
			if(!Service.PLCDriver.SetStopState())
				MessageBox.Show(Service.PLCDriver.ErrorMessage, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
			{
				Thread.Sleep(200);
				if(0 == Service.PLCDriver.GetState())
					this.publicateStateStatus();
				else
					MessageBox.Show("Не удалось остановить контроллер", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Build copies the editor text into ccpScript and writes the whole configuration to
		/// PLC_Configuration.ld2 in the application's startup folder. It then opens makeProgramForm
		/// modally and, once that closes, shows the compiler log.
		/// </summary>
		private void btnMake_Click(object sender, System.EventArgs e)
		{
			BaseObject o = DataBase.GetObjectByName("ccpScript");
			if (o == null)
			{
				ccpScript script = new ccpScript();
				script.Text = SourceControl.Text;
				DataBase.Add(script);
			}
			else
			{
				(o as ccpScript).Text = SourceControl.Text;
			}

			// This write does not change CurrFileName or the title, so the user's own file stays
			// the target of Save; the bool result is not checked here.
			DataBase.Collection2Xml(Application.StartupPath+@"\PLC_Configuration.ld2");

			makeProgramForm mpf = new makeProgramForm();

			mpf.ShowDialog();
			mpf.Dispose();

			// compiler.logtext is read only after ShowDialog returns, and focus moves to the log
			// box so the output is in view.
			this.Rtlogccp.Text = compiler.logtext;
			this.Rtlogccp.Focus();
		}

		/// <summary>
		/// Small icons mode puts the list in Details view with a single headerless "Name" column
		/// that fills the width. Each call adds another "Name" column, and only Columns[0] is
		/// resized.
		/// </summary>
		private void маленькиеИконкиToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.списокToolStripMenuItem.Checked=false;
			this.крупныеИконкиToolStripMenuItem.Checked=false;
			this.маленькиеИконкиToolStripMenuItem.Checked=true;
			this.MainListView.View=View.Details;
			this.MainListView.Columns.Add("Name");
			this.MainListView.Columns[0].Width=this.MainListView.Width-4;
			this.MainListView.HeaderStyle=ColumnHeaderStyle.None;
		}

		/// <summary>
		/// Sets the same Details view and column as the small icons handler, so the two modes
		/// differ only in which menu item is checked.
		/// </summary>
		private void крупныеИконкиToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.списокToolStripMenuItem.Checked=false;
			this.крупныеИконкиToolStripMenuItem.Checked=true;
			this.маленькиеИконкиToolStripMenuItem.Checked=false;
			this.MainListView.View=View.Details;
			this.MainListView.Columns.Add("Name");
			this.MainListView.Columns[0].Width=this.MainListView.Width-4;
			this.MainListView.HeaderStyle=ColumnHeaderStyle.None;
		}

		/// <summary>
		/// List mode changes only the view and the check marks; columns added by the other modes
		/// are left in place.
		/// </summary>
		private void списокToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.списокToolStripMenuItem.Checked=true;
			this.крупныеИконкиToolStripMenuItem.Checked=false;
			this.маленькиеИконкиToolStripMenuItem.Checked=false;
			this.MainListView.View=View.List;
		}

		private void информацияToolStripMenuItem_Click_1(object sender, System.EventArgs e)
		{
			controllerConfigForm ccf = new controllerConfigForm();
			// Modal dialog, disposed by hand once it closes, as for the other modal forms here.
			ccf.ShowDialog();
			ccf.Dispose();
		}

		private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// Debug polling runs while SelectedIndex is 1 and is stopped for any other value. The
			// port is copied from Service.PortNum before each start.
			if (this.tabControl.SelectedIndex == 1)
			{
				this.debugView.portNum = Service.PortNum;
				this.debugView.Start();
			}
			else
				this.debugView.Stop();
		}

		private void mainListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With nothing selected the comment box keeps its previous text. Otherwise it shows
			// the Comment of the object named by the first selected item.
			if (this.MainListView.SelectedIndices.Count == 0)
				return;
			else
				this.CommentBox.Text = DataBase.GetObjectByName(this.MainListView.SelectedItems[0].Text).Comment;
		}

		/// <summary>
		/// Items 0 to 2 of this menu are fixed, and anything from index 3 on was added at an
		/// earlier opening and is removed first. With a selection, item 1 is enabled. If the
		/// selected name belongs to a Device, a disabled line with its address is added and item 2
		/// is enabled.
		/// </summary>
		private void cmEditDel_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.cmEditDel.Items.Count > 3)
				for(int i = 3; i < this.cmEditDel.Items.Count; i++)
					this.cmEditDel.Items.RemoveAt(i);
			if (this.MainListView.SelectedItems.Count == 0)
			{
				this.cmEditDel.Items[1].Enabled = false;
				this.cmEditDel.Items[2].Enabled = false;
			}
			else
			{
				foreach (BaseObject obj in DataBase)
				{
					if (!(obj is Device))
						continue;
					if (obj.Name == this.MainListView.SelectedItems[0].Text)
					{
						// The address is shown as text, for example address 5 gives "Адрес
						// устройства: 5". The next line expects this line to be at index 3.
						this.cmEditDel.Items.Add("Адрес устройства: " + Convert.ToString((obj as Device).Address));
						this.cmEditDel.Items[3].Enabled = false;
						this.cmEditDel.Items[2].Enabled = true;
					}
				}
				this.cmEditDel.Items[1].Enabled = true;
			}
		}

		private void btnAddScript_Click(object sender, System.EventArgs e)
		{	
			// Suggests a number one higher than the largest "Новый сценарий N" already present.
			// Substring(0,14) takes the 14-character prefix and Substring(15) skips the space, so
			// "Новый сценарий 7" gives 7 and the dialog gets 8. Names too short or with a
			// non-numeric tail throw and are skipped by the empty catch. With no such script the
			// number is 1.
			int scriptNumber = 0;

			foreach (BaseObject o in DataBase)
			{
				if (o is Script)
				{
					try
					{
						if (o.Name.Substring(0,14) == "Новый сценарий")
							if (Convert.ToInt32(o.Name.Substring(15)) > scriptNumber)
								scriptNumber = Convert.ToInt32(o.Name.Substring(15));
					}
					catch{}
				}
			}

			scriptNumber++;

			addScriptForm asf = new addScriptForm(scriptNumber);

			if (asf.ShowDialog() == DialogResult.OK)
			{
				// The new Script takes its name, comment and logic type from the dialog. After the
				// list is rebuilt, its last item is selected.
				DataBase.Add(new Script(asf.nameScript, asf.commentScript, asf.typeScript));
				this.updateScripts();
				this.ScriptListBox.Items[this.ScriptListBox.Items.Count-1].Selected = true;
			}

			asf.Dispose();
		}

		private void toolStripButtonDel_Click(object sender, System.EventArgs e)
		{
			// Deletes the selected script after the user confirms. Failures are reported and the
			// list is rebuilt either way.
			if (this.ScriptListBox.SelectedIndices[0] == -1)
				return;

			if (MessageBox.Show("Вы уверены?", "Удаление элемента", MessageBoxButtons.YesNo) == DialogResult.No) return;
			try
			{
				DataBase.RemoveObjectByName(this.ScriptListBox.SelectedItems[0].Text);
			}
			catch
			{
				MessageBox.Show("Неизвестная ошибка. Удаление невозможно!", "ОШИБКА", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			this.updateScripts();
			// Calling the selection handler directly re-checks which editing controls should be
			// enabled now that the list has been rebuilt.
			this.scriptListBox_SelectedIndexChanged(sender, e);
		}

		private void scriptListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no script selected every editing control is disabled and the header says none
			// is chosen. Otherwise the editor is enabled, and Up and Down depend on the position
			// in the list.
			if (this.ScriptListBox.SelectedIndices.Count == 0)
			{
				this.toolAddOperator.Enabled = false;
				this.toolScriptName.Enabled = false;
				this.groupIf.Enabled = false;
				this.groupThen.Enabled = false;
				this.groupElse.Enabled = false;
				this.изменитьИмяToolStripMenuItem2.Enabled = false;
				this.ДобавитьToolStripMenuItem.Enabled = false;
				this.удалитьToolStripMenuItem.Enabled = false;
				this.поднятьToolStripMenuItem.Enabled = false;
				this.опуститьToolStripMenuItem.Enabled = false;
				this.toolStripButtonUp.Enabled = false;
				this.toolStripButtonDown.Enabled = false;
				this.toolStripButtonDel.Enabled = false;
				this.toolScriptName.Text = "Сценарий не выбран";
			}
			else
			{
				this.toolAddOperator.Enabled = true;
				this.toolScriptName.Enabled = true;
				this.groupIf.Enabled = true;
				this.groupThen.Enabled = true;
				this.groupElse.Enabled = true;
				this.изменитьИмяToolStripMenuItem2.Enabled = true;
				this.ДобавитьToolStripMenuItem.Enabled = true;
				this.удалитьToolStripMenuItem4.Enabled = true;
				this.toolStripButtonDel.Enabled = true;
				// Up is disabled only for the first script.
				if (this.ScriptListBox.SelectedIndices[0] != 0)
				{
					this.поднятьToolStripMenuItem.Enabled = true;
					this.toolStripButtonUp.Enabled = true;
				}
				else
				{
					this.поднятьToolStripMenuItem.Enabled = false;
					this.toolStripButtonUp.Enabled = false;
				}
				// Down is disabled for the last or only script. For example, with 3 scripts and
				// index 2 selected, Up is on and Down is off.
				if (this.ScriptListBox.SelectedIndices[0] != this.ScriptListBox.Items.Count-1 && this.ScriptListBox.Items.Count != 1)
				{
					this.опуститьToolStripMenuItem.Enabled = true;
					this.toolStripButtonDown.Enabled = true;
				}
				else
				{
					this.опуститьToolStripMenuItem.Enabled = false;
					this.toolStripButtonDown.Enabled = false;
				}
				// The header shows the script name, followed by "И" for a Conjunction script and
				// "ИЛИ" for a Disjunction one. Any other LogicType gets no suffix.
				this.toolScriptName.Text = (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).Name;
				if ((DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).LogicType == LogicType.Conjunction)
					this.toolScriptName.Text += "  (\"И\" сценарий)";
				else if ((DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).LogicType == LogicType.Disjunction)
					this.toolScriptName.Text += "  (\"ИЛИ\" сценарий)";
			}


			// Runs in both branches so the if, then and else lists always show the current
			// selection, or nothing.
			this.updateScriptItems();
		}

		private void addIfOperator_Click(object sender, System.EventArgs e)
		{
			// On OK the operator built in the dialog is appended to the ifArray of the script
			// selected in ScriptListBox. Both views are refreshed whether or not the dialog was
			// confirmed.
			makeOperatorForm mof = new makeOperatorForm();
			mof.IsIf = true;
			mof.label += " ЕСЛИ";
			if (mof.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Add(mof._operator);
			}
			mof.Dispose();
			this.updateScriptItems();
			this.updateItems();
		}

		private void addThenOperator_Click(object sender, System.EventArgs e)
		{
			// The then dialog gets ShowRcvSmsParam when any if operator uses one of the five
			// listed SignOperation values. The loop only ever sets the flag to true, so a single
			// match is enough.
			makeOperatorForm mof = new makeOperatorForm();
			mof.IsIf = false;
			foreach(Operator op in (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray)
			{
				if (op.SignOperation == "получена" || op.SignOperation == "параметр равен" || op.SignOperation == "параметр не равен" || op.SignOperation == "параметр больше" || op.SignOperation == "параметр меньше")
				{
					mof.ShowRcvSmsParam = true;
				}
			}
			mof.label += " ТОГДА";
			if (mof.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).thenArray.Add(mof._operator);
			}
			mof.Dispose();
			this.updateScriptItems();
			this.updateItems();
		}

		private void addElseOperator_Click(object sender, System.EventArgs e)
		{
			// Builds the else dialog the same way as the then dialog, including the
			// ShowRcvSmsParam check over the if operators. The result is appended to elseArray.
			makeOperatorForm mof = new makeOperatorForm();
			mof.IsIf = false;
			foreach(Operator op in (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray)
			{
				if (op.SignOperation == "получена" || op.SignOperation == "параметр равен" || op.SignOperation == "параметр не равен" || op.SignOperation == "параметр больше" || op.SignOperation == "параметр меньше")
				{
					mof.ShowRcvSmsParam = true;
				}
			}
			mof.label += " ИНАЧЕ";
			if (mof.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).elseArray.Add(mof._operator);
			}
			mof.Dispose();
			this.updateScriptItems();
			this.updateItems();
		}

		private void изменитьИмяToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The index is saved before updateScripts so that the same position can be selected
			// again after the list is rebuilt.
			if (this.ScriptListBox.SelectedIndices[0] == -1) return;
			int i = this.ScriptListBox.SelectedIndices[0];
			changeScriptNameForm csnf = new changeScriptNameForm();
			csnf.name = (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).Name;
			if (csnf.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).Name = csnf.name;
				this.toolScriptName.Text = csnf.name;
			}
			csnf.Dispose();
			this.updateScripts();
			this.ScriptListBox.Items[i].Selected = true;
		}

		private void cmScripts_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Items 1 to 4 follow whether a script is selected. Item 1 reads "Отключить" when the
			// script is enabled and "Включить" when it is not. Items 5 and 6 are enabled only when
			// the script is not first and not last.
			if (this.ScriptListBox.SelectedIndices.Count == 0)
			{
				this.cmScripts.Items[1].Enabled = false;
				this.cmScripts.Items[2].Enabled = false;
				this.cmScripts.Items[3].Enabled = false;
				this.cmScripts.Items[4].Enabled = false;
			}
			else
			{
				this.cmScripts.Items[1].Enabled = true;
				this.cmScripts.Items[2].Enabled = true;
				this.cmScripts.Items[3].Enabled = true;
				this.cmScripts.Items[4].Enabled = true;
				if((DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).Enabled)
					this.cmScripts.Items[1].Text = "Отключить";
				else
					this.cmScripts.Items[1].Text = "Включить";
				if (this.ScriptListBox.SelectedIndices[0] != 0)
				{
					this.cmScripts.Items[5].Enabled = true;
				}
				else
				{
					this.cmScripts.Items[5].Enabled = false;
				}
				if ((this.ScriptListBox.SelectedIndices[0] != this.ScriptListBox.Items.Count-1))
				{
					this.cmScripts.Items[6].Enabled = true;
				}
				else
				{
					this.cmScripts.Items[6].Enabled = false;
				}
			}
		}

		private void cmScriptIF_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Items 1 to 6 are disabled when no if operator is selected. Otherwise item 2's label
			// follows the operator's Enabled flag, and items 5 and 6 follow its position in the
			// list.
			if (this.IfListBox.SelectedIndex == -1)
			{
				this.cmScriptIF.Items[1].Enabled = false;
				this.cmScriptIF.Items[2].Enabled = false;
				this.cmScriptIF.Items[3].Enabled = false;
				this.cmScriptIF.Items[4].Enabled = false;
				this.cmScriptIF.Items[5].Enabled = false;
				this.cmScriptIF.Items[6].Enabled = false;
			}
			else
			{
				this.cmScriptIF.Items[1].Enabled = true;
				this.cmScriptIF.Items[2].Enabled = true;
				this.cmScriptIF.Items[3].Enabled = true;
				this.cmScriptIF.Items[4].Enabled = true;
				if((((DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray[this.IfListBox.SelectedIndex]as Operator)).Enabled)
					this.cmScriptIF.Items[2].Text = "Отключить";
				else
					this.cmScriptIF.Items[2].Text = "Включить";
				if (this.IfListBox.SelectedIndex != 0)
				{
					this.cmScriptIF.Items[5].Enabled = true;
				}
				else
				{
					this.cmScriptIF.Items[5].Enabled = false;
				}
				if ((this.IfListBox.SelectedIndex != this.IfListBox.Items.Count-1))
				{
					this.cmScriptIF.Items[6].Enabled = true;
				}
				else
				{
					this.cmScriptIF.Items[6].Enabled = false;
				}
			}
		}

		private void cmScriptThen_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same rules as the if menu, applied to the selected operator in thenArray.
			if (this.ThenListBox.SelectedIndex == -1)
			{
				this.cmScriptThen.Items[1].Enabled = false;
				this.cmScriptThen.Items[2].Enabled = false;
				this.cmScriptThen.Items[3].Enabled = false;
				this.cmScriptThen.Items[4].Enabled = false;
				this.cmScriptThen.Items[5].Enabled = false;
				this.cmScriptThen.Items[6].Enabled = false;
			}
			else
			{
				this.cmScriptThen.Items[1].Enabled = true;
				this.cmScriptThen.Items[2].Enabled = true;
				this.cmScriptThen.Items[3].Enabled = true;
				this.cmScriptThen.Items[4].Enabled = true;
				if((((DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).thenArray[this.ThenListBox.SelectedIndex]as Operator)).Enabled)
					this.cmScriptThen.Items[2].Text = "Отключить";
				else
					this.cmScriptThen.Items[2].Text = "Включить";
				if (this.ThenListBox.SelectedIndex != 0)
				{
					this.cmScriptThen.Items[5].Enabled = true;
				}
				else
				{
					this.cmScriptThen.Items[5].Enabled = false;
				}
				if ((this.ThenListBox.SelectedIndex != this.ThenListBox.Items.Count-1))
				{
					this.cmScriptThen.Items[6].Enabled = true;
				}
				else
				{
					this.cmScriptThen.Items[6].Enabled = false;
				}
			}
		}

		private void cmScriptElse_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same rules as the if menu, applied to the selected operator in elseArray.
			if (this.ElseListBox.SelectedIndex == -1)
			{
				this.cmScriptElse.Items[1].Enabled = false;
				this.cmScriptElse.Items[2].Enabled = false;
				this.cmScriptElse.Items[3].Enabled = false;
				this.cmScriptElse.Items[4].Enabled = false;
				this.cmScriptElse.Items[5].Enabled = false;
				this.cmScriptElse.Items[6].Enabled = false;
			}
			else
			{
				this.cmScriptElse.Items[1].Enabled = true;
				this.cmScriptElse.Items[2].Enabled = true;
				this.cmScriptElse.Items[3].Enabled = true;
				this.cmScriptElse.Items[4].Enabled = true;
				if((((DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).elseArray[this.ElseListBox.SelectedIndex]as Operator)).Enabled)
					this.cmScriptElse.Items[2].Text = "Отключить";
				else
					this.cmScriptElse.Items[2].Text = "Включить";
				if (this.ElseListBox.SelectedIndex != 0)
				{
					this.cmScriptElse.Items[5].Enabled = true;
				}
				else
				{
					this.cmScriptElse.Items[5].Enabled = false;
				}
				if ((this.ElseListBox.SelectedIndex != this.ElseListBox.Items.Count-1))
				{
					this.cmScriptElse.Items[6].Enabled = true;
				}
				else
				{
					this.cmScriptElse.Items[6].Enabled = false;
				}
			}
		}

		/// <summary>
		/// Opens the selected if operator for editing. The label is replaced, not appended to, and
		/// on OK the dialog's _operator is written back at the same index of ifArray.
		/// </summary>
		private void lbIf_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.IfListBox.SelectedIndex == -1) return;
			makeOperatorForm mof = new makeOperatorForm();
			mof.label = "ЕСЛИ";
			mof.IsIf= true;
			mof._operator = (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray[this.IfListBox.SelectedIndex] as Operator;
			if (mof.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray[this.IfListBox.SelectedIndex] = mof._operator;
			}
			mof.Dispose();
			this.updateScriptItems();	
		}

		private void lbThen_DoubleClick(object sender, System.EventArgs e)
		{
			// Editing a then operator sets ShowRcvSmsParam by the same if-operator check used when
			// adding one, then writes the result back at the selected index of thenArray.
			if (this.ThenListBox.SelectedIndex == -1) return;
			makeOperatorForm mof = new makeOperatorForm();
			mof.label = "ТОГДА";
			mof.IsIf= false;
			foreach(Operator op in (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).ifArray)
			{
				if (op.SignOperation == "получена" || op.SignOperation == "параметр равен" || op.SignOperation == "параметр не равен" || op.SignOperation == "параметр больше" || op.SignOperation == "параметр меньше")
				{
					mof.ShowRcvSmsParam = true;
				}
			}
			mof._operator = (DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).thenArray[this.ThenListBox.SelectedIndex] as Operator;
			if (mof.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(this.ScriptListBox.SelectedItems[0].Text) as Script).thenArray[this.ThenListBox.SelectedIndex] = mof._operator;
			}
			mof.Dispose();
			// The script lists are refreshed to show the edited operator; updateItems is not
			// called here, unlike the add handlers.
			this.updateScriptItems();	
		}


	}
}
