/*
 * Event handlers of the main configurator form cover three areas: editing scripts, editing stored
 * objects, and sending service commands to the controller. A script holds three operator lists
 * (ifArray, thenArray, elseArray), which are shown in IfListBox, ThenListBox and ElseListBox.
 * Every handler looks up the current script again through DataBase.GetObjectByName with the text
 * of the first selected ScriptListBox row, and treats row i of a list box as element i of the
 * matching array. After each change the handlers call updateScripts, updateScriptItems or
 * updateItems to redraw the views, and then reselect rows by position. The controller commands go
 * through Service.PLCDriver. A BackgroundWorker polls the controller state once a second and
 * passes it to ProgressChanged, which switches buttons and menu items.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ScintillaNet;

using CodeGenerator;
using CompilerLib;
using LanguageLib;

using DataLib;

namespace CONFIGURATOR
{
	public partial class MainForm : Form
	{
		// Событие "Двойной щелчок в области ИНАЧЕ"
		void lbElse_DoubleClick(object sender, EventArgs e)
		{
			// With no ELSE row selected nothing opens; otherwise the selected row's index is used
			// directly as the index into elseArray.
			if (ElseListBox.SelectedIndex == -1)
				return;
				
			makeOperatorForm mkOperForm = new makeOperatorForm();
			
			mkOperForm.label = "ИНАЧЕ";
			
			// IsIf is false here, while the drop on IfListBox sets it to true together with the
			// label ЕСЛИ.
			mkOperForm.IsIf = false;
			
			// If any condition in ifArray uses one of these five operations, the dialog is asked
			// to show ShowRcvSmsParam; break stops at the first match. If none match, the flag is
			// left as the form has it.
			foreach(Operator op in (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray)
			{
				if(op.SignOperation == "получена" ||
				op.SignOperation == "параметр равен" ||
				op.SignOperation == "параметр не равен" ||
				op.SignOperation == "параметр больше" ||
				op.SignOperation == "параметр меньше")
				{
					mkOperForm.ShowRcvSmsParam = true;
					break;
				}
			}
			
			// The stored operator is handed to the dialog as is, not copied. On OK the same array
			// slot is overwritten with whatever _operator the dialog ends up holding.
			mkOperForm._operator = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[ElseListBox.SelectedIndex] as Operator;
			if(mkOperForm.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[ElseListBox.SelectedIndex] = mkOperForm._operator;
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// explicitly after either result.
			mkOperForm.Dispose();
			
			// The operator lists are redrawn whether the dialog returned OK or not.
			updateScriptItems();
			
			return;
		}
		
		// Событие "Вызов контекстного меню для ScriptListBox.SelectedItems[0].Text"
		void отключитьToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			// ScriptListBox is a ListView. The first selected position is saved so that the same
			// row can be selected again after both refresh calls; this assumes the refresh keeps
			// the order of scripts.
			if(ScriptListBox.SelectedIndices.Count == 0)
				return;
			
			int index = ScriptListBox.SelectedIndices[0];
			
			// Flips Enabled on the selected script, so running the command twice restores the
			// original value. Each branch repeats the name lookup.
			if((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).Enabled == true)
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).Enabled = false;
			}
			else
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).Enabled = true;
			}
			
			// The script list is rebuilt first, then the operator lists, and only after that is
			// the saved row selected again.
			updateScripts();
			updateScriptItems();
			
			// Selecting by position works only while the row count is the same as before the
			// refresh.
			ScriptListBox.Items[index].Selected = true;
			return;
		}
			
		// Событие "Вызов контекстного меню для ІЕСЛИ"
		void отключитьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only the IF row selection is checked here; the script is still taken from
			// ScriptListBox.SelectedItems[0].
			if(IfListBox.SelectedIndex == -1)
				return;
			
			int index = IfListBox.SelectedIndex;
			
			// Toggles Enabled on the operator at the selected IF row, using the same index into
			// ifArray.
			if((((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[IfListBox.SelectedIndex] as Operator).Enabled) == true)
			{
				((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[IfListBox.SelectedIndex] as Operator).Enabled = false;
			}
			else
			{
				((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[IfListBox.SelectedIndex] as Operator).Enabled = true;
			}
			
			updateScriptItems();
			
			// The refresh may clear the selection, so the saved row is selected again and the next
			// menu command acts on the same operator.
			IfListBox.SelectedIndex = index;
			return;
		}
		
		// Событие "Вызов контекстного меню для ТОГДА"
		void отключитьToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Same toggle as for ЕСЛИ, applied to thenArray and ThenListBox.
			if(ThenListBox.SelectedIndex == -1)
				return;
			
			int index = ThenListBox.SelectedIndex;
			
			if(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray[ThenListBox.SelectedIndex] as Operator).Enabled == true)
			{
				((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray[ThenListBox.SelectedIndex] as Operator).Enabled = false;
			}
			else
			{
				((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray[ThenListBox.SelectedIndex] as Operator).Enabled = true;
			}
			
			updateScriptItems();
			
			// Restores the THEN selection after the redraw.
			ThenListBox.SelectedIndex = index;
			return;
		}
		
		// Событие "Вызов контекстного меню для ИНАЧЕ"
		void отключитьToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			// Same toggle applied to elseArray and ElseListBox.
			if(ElseListBox.SelectedIndex == -1)
				return;
			
			int index = ElseListBox.SelectedIndex;

			if(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[ElseListBox.SelectedIndex] as Operator).Enabled == true)
			{
				((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[ElseListBox.SelectedIndex] as Operator).Enabled = false;
			}
			else
			{
				((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[ElseListBox.SelectedIndex] as Operator).Enabled = true;
			}
			
			updateScriptItems();
			
			// Restores the ELSE selection after the redraw.
			ElseListBox.SelectedIndex = index;
			return;
		}
			
		// Событие "Вызов контекстного меню для ЕСЛИ"
		void удалитьToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Only a script selection is required. If no IF row is selected, SelectedIndex is -1,
			// RemoveAt throws, and the catch below turns that into an error box instead of a
			// crash.
			if(ScriptListBox.SelectedIndices.Count == 0)
				return;
				
			// The removal goes ahead only when the user answers Yes.
			if(MessageBox.Show("Вы уверены?", "Удаление элемента", MessageBoxButtons.YesNo) == DialogResult.No)
				return;
				
			try
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.RemoveAt(IfListBox.SelectedIndex);
			}
			catch 
			{
				MessageBox.Show("Неизвестная ошибка. Удаление невозможно!", "ОШИБКА", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// The redraw runs after a failed removal as well, so the lists always reflect ifArray.
			updateScriptItems();
			return;
		}
		
		// Событие "Вызов контекстного меню для ТОГДА"
		void удалитьToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			// Same removal flow for thenArray; a missing THEN selection ends in the error box.
			if(ScriptListBox.SelectedIndices.Count == 0)
				return;
			
			if(MessageBox.Show("Вы уверены?", "Удаление элемента", MessageBoxButtons.YesNo) == DialogResult.No)
				return;
			
			try
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.RemoveAt(ThenListBox.SelectedIndex);
			}
			catch
			{
				MessageBox.Show("Неизвестная ошибка. Удаление невозможно!", "ОШИБКА", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Redraws THEN after the removal or the error.
			updateScriptItems();
			return;
		}
		
		// Событие "Вызов контекстного меню для ИНАЧЕ"
		void удалитьToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			// Same removal flow for elseArray; a missing ELSE selection ends in the error box.
			if(ScriptListBox.SelectedIndices.Count == 0)
				return;
			
			if(MessageBox.Show("Вы уверены?", "Удаление элемента", MessageBoxButtons.YesNo) == DialogResult.No)
				return;
			
			try
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.RemoveAt(ElseListBox.SelectedIndex);
			}
			catch
			{
				MessageBox.Show("Неизвестная ошибка. Удаление невозможно!", "ОШИБКА", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Redraws ELSE after the removal or the error.
			updateScriptItems();
			return;
		}
		// Событие Вызов контекстного меню для "Поднять на один"
		private void поднятьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Moves the selected script one place up. Every script listed in ScriptListBox is
			// taken out of DataBase and put back in the new order, so the new order comes from the
			// sequence of DataBase.Add calls.
			if(ScriptListBox.SelectedItems.Count == 0)
				return;
			// tmpArr collects the scripts in their current list order while each one is removed
			// from DataBase.
			ArrayList tmpArr = new ArrayList();
			int index = -1;
			
			//Добавляем все скрипты в основной массив в первоначальном порядке
			foreach(ListViewItem it in ScriptListBox.Items)
			{
				tmpArr.Add(DataBase.GetObjectByName(it.Text) as Script);
				DataBase.RemoveObjectByName(it.Text);

				// The row whose text equals the selected name sets index to its position in
				// tmpArr.
				if (ScriptListBox.SelectedItems[0].Text == it.Text)
				{
					index = tmpArr.Count-1;
				}
			}

			// An index of 0 means the script is already first, and -1 means no match was found. In
			// both cases the scripts are added back in their old order and nothing is redrawn.
			if (index == 0 || index == -1)
			{
				foreach (Script temp in tmpArr)
				{
					DataBase.Add(temp);
				}
				return;
			}
			else
			{
				// Example: A, B, C with C selected gives index 2. RemoveAt(2) leaves A, B, and
				// Insert(1, C) gives A, C, B.
				Script tmpScript = tmpArr[index] as Script;
				tmpArr.RemoveAt(index);
				tmpArr.Insert(index-1, tmpScript);

				//добавляем все скрипты в основной массив в новом порядке
				foreach (Script temp in tmpArr)
				{
					// Re-adding puts the scripts back into DataBase in the new sequence.
					DataBase.Add(temp);
				}

				updateScripts();
				// Row index - 1 now holds the moved script. The selection-changed handler is
				// called directly so that its operator lists are loaded.
				ScriptListBox.Items[index - 1].Selected = true;
				scriptListBox_SelectedIndexChanged(sender, e);
			}
		}
		
		// Событие Вызов контекстного меню для "Опустить на один"
		private void опуститьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Moves the selected script one place down, using the same take-out-and-re-add
			// approach as the move up.
			if(ScriptListBox.SelectedItems.Count == 0)
				return;
			ArrayList tmpArr = new ArrayList();
			int index = -1;
			
			//Добавляем все скрипты в основной массив в первоначальном порядке
			foreach(ListViewItem it in ScriptListBox.Items)
			{
				tmpArr.Add(DataBase.GetObjectByName(it.Text) as Script);
				DataBase.RemoveObjectByName(it.Text);
				
				// With unique names, exactly one pass sets index.
				if(ScriptListBox.SelectedItems[0].Text == it.Text)
				{
					index = tmpArr.Count-1;
				}
			}
			
			// When the script is already last, or was not found, the scripts go back in their old
			// order and the view is not redrawn.
			if(index == tmpArr.Count - 1 || index == -1)
			{
				foreach (Script temp in tmpArr)
				{
					DataBase.Add(temp);
				}
				return;
			}
			else
			{
				// Example: A, B, C with A selected gives index 0. RemoveAt(0) leaves B, C, and
				// Insert(1, A) gives B, A, C.
				Script tmpScript = tmpArr[index] as Script;
				tmpArr.RemoveAt(index);
				tmpArr.Insert(index + 1, tmpScript);
				
				//добавляем все скрипты в основной массив в новом порядке
				foreach (Script temp in tmpArr)
				{
					DataBase.Add(temp);
				}
				
				updateScripts();
				// Selects the script at its new row, index + 1, then loads its operators.
				ScriptListBox.Items[index + 1].Selected = true;
				scriptListBox_SelectedIndexChanged(sender, e);
			}
		}
		
		// Событие "Поднять ІЕСЛИ"
		private void поднятьToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// The first row cannot move up, and -1 means nothing is selected.
			int index = IfListBox.SelectedIndex;
			if(index == 0 || index == -1)
				return;
			
			// The operator is removed and inserted one place earlier. Example: [x, y, z] with
			// index 2 becomes [x, y] and then [x, z, y].
			Operator tmp = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[index] as Operator;
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.RemoveAt(index);
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Insert(index - 1, tmp);
			
			updateScriptItems();
			// The selection follows the moved operator to its new row.
			IfListBox.SelectedIndex = index - 1;
		}
		
		// Событие "Опустить ІЕСЛИ"
		private void опуститьToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			int index = IfListBox.SelectedIndex;
			// The bottom check compares with IfListBox.Items.Count, which must equal ifArray.Count
			// for this guard to hold.
			if(index == IfListBox.Items.Count-1 || index == -1)
				return;
			
			// Example: [x, y, z] with index 0 becomes [y, z] and then [y, x, z].
			Operator tmp = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[index] as Operator;
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.RemoveAt(index);
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Insert(index + 1, tmp);
			
			updateScriptItems();
			// The selection follows the operator down one row.
			IfListBox.SelectedIndex = index + 1;
		}
		
		// Событие "Поднять ТОГДА"
		private void поднятьToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			// Same move up for thenArray, guarded by row 0 and by no selection.
			int index = ThenListBox.SelectedIndex;
			if(index == 0 || index == -1)
				return;
			
			Operator tmp = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray[index] as Operator;
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.RemoveAt(index);
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.Insert(index - 1, tmp);
			
			updateScriptItems();
			// Keeps the moved THEN operator selected.
			ThenListBox.SelectedIndex = index - 1;
		}
		
		// Событие "Опустить ТОГДА"
		private void опуститьToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			// Same move down for thenArray, guarded by the last row of ThenListBox.
			int index = ThenListBox.SelectedIndex;
			if(index == ThenListBox.Items.Count-1 || index == -1)
				return;
			
			Operator tmp = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray[index] as Operator;
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.RemoveAt(index);
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.Insert(index + 1, tmp);
			
			updateScriptItems();
			// Keeps the moved THEN operator selected.
			ThenListBox.SelectedIndex = index+1;
		}

		// Событие "Поднять ИНАЧЕ"
		private void поднятьToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			// Same move up for elseArray.
			int index = ElseListBox.SelectedIndex;
			if(index == 0 || index == -1)
				return;
			
			Operator tmp = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[index] as Operator;
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.RemoveAt(index);
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.Insert(index - 1, tmp);
			
			updateScriptItems();
			// Keeps the moved ELSE operator selected.
			ElseListBox.SelectedIndex = index - 1;
		}
		
		// Событие "Опустить ИНАЧЕ"
		private void опуститьToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			// Same move down for elseArray, guarded by the last row of ElseListBox.
			int index = ElseListBox.SelectedIndex;
			if(index == ElseListBox.Items.Count-1 || index == -1)
				return;
			
			Operator tmp = (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[index] as Operator;
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.RemoveAt(index);
			(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.Insert(index+1, tmp);
			
			updateScriptItems();
			// Keeps the moved ELSE operator selected.
			ElseListBox.SelectedIndex = index + 1;
		}
		
		 // Событие "Перезагрузка ПЛК полная"
		private void перезагрузкаToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The local variable has the same name as its type. The height is set to 200 while the
			// position and width stay as they are.
			Form hardResetForm=new hardResetForm();
			hardResetForm.SetBounds(hardResetForm.Location.X, hardResetForm.Location.Y, hardResetForm.Size.Width, 200);
			// The dialog result is not used; the form is disposed after either outcome.
			if(hardResetForm.ShowDialog()==DialogResult.Cancel)
			{
			}
			hardResetForm.Dispose();
		}
		
		 // Событие "Информация о контроллере"
		private void информацияToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		 // Событие "Вызов контекстного меню для типа"
		private void редактироватьТипToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the type editor on a copy of the selected device's type.
			if(MainListView.SelectedIndices.Count == 0)
				return;
			
			DeviceType typ = null;
			// The whole DataBase is scanned and a copy is made of the matching device's type, so
			// cancelling the dialog leaves the stored type untouched.
			foreach (BaseObject obj in DataBase) 
			{
				// Only Device objects are considered. If several devices share the name, the last
				// match wins; if none match, typ stays null.
				if (obj is Device)
				{
					if (obj.Name == MainListView.SelectedItems[0].Text)
					{
						typ = new DeviceType((obj as Device).Type);
					}
				}
			}

			// typeToShow receives the copy, so the dialog edits it and not the device's own type.
			AddDeviceTypeForm formToShow = new AddDeviceTypeForm();
			formToShow.typeToShow = typ;
			if(formToShow.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// On OK the edited type is marked as not a template and copied once more, so
					// the device does not share an object with the form.
					formToShow.typeToShow.IsTemplate = false;
					(DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as Device).Type = new DeviceType(formToShow.typeToShow);
				}
				catch
				{
					// This catch covers, for example, the case where the lookup does not return a
					// Device: the cast gives null and the assignment throws.
					MessageBox.Show("Ошибка. Сохранение не было завершено по неизвестной причине", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			formToShow.Dispose();
			
			// The item views are redrawn after either result.
			updateItems();
		}
		
		// Событие "Включение перетаскивания с элемента mainListView"
		private void mainListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if(MainListView.SelectedIndices.Count == 0)
				return;
			
			// The DataBase object itself is dragged. The drop handlers read it back by its full
			// type name, such as "DataLib.Device", which is the format key that a DataObject built
			// from an object uses.
			DoDragDrop(DataBase.GetObjectByName(MainListView.SelectedItems[0].Text), DragDropEffects.All);
			return;
		}
			
		// Событие "Перетащило объект в область Она сработала ".
		// Добавляет устройства и переменные	
		private void debugPanel_DragDrop(object sender, DragEventArgs e)
		{
			// A dropped Device is copied before it is added to debugView, while a Variable or
			// DelayTimer is added as the same instance. Any other payload is ignored, because
			// GetData returns null for a missing format and null fails the type test.
			if(e.Data.GetData("DataLib.Device") is Device)
				debugView.AddItem(new Device(e.Data.GetData("DataLib.Device") as Device));
			
			else if(e.Data.GetData("DataLib.Variable") is Variable)
				debugView.AddItem(e.Data.GetData("DataLib.Variable") as Variable);

			else if(e.Data.GetData("DataLib.DelayTimer") is DelayTimer)
				debugView.AddItem(e.Data.GetData("DataLib.DelayTimer") as DelayTimer);
		}
			
		// Событие "Объект над областью Она сработала ".
		private void debugPanel_DragEnter(object sender, DragEventArgs e)
		{
			// Move is allowed for any dragged content; the source offers DragDropEffects.All, so
			// Move is within the allowed effects.
			e.Effect = System.Windows.Forms.DragDropEffects.Move;
		}
		
		private void logicToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Sends a logic file chosen by the user to the controller through the driver.
			OpenFileDialog fd = new OpenFileDialog();

			if (fd.ShowDialog() == DialogResult.OK)
			{
				// SetLogic reports failure by returning false, and ErrorMessage then holds the
				// driver's text, which is appended to the message.
				if (!Service.PLCDriver.SetLogic(fd.FileName))
				{
					MessageBox.Show("Ошибка при записи внешней логики.\n" + Service.PLCDriver.ErrorMessage,
					                "Ошибка",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Warning);

					DialogResult = DialogResult.Cancel;
				}
			}
		}
		
		// Событие "Двойное нажатия в области mainListView".
		private void mainListView_DoubleClick(object sender, EventArgs e)
		{
			// Opens the property dialog that matches the group of the selected item. Each dialog
			// gets the stored object itself in edit mode, and on OK all three views are redrawn.
			if(MainListView.SelectedIndices.Count == 0)
				return;
			
			//Окно свойств устройств
			if(MainListView.SelectedItems[0].Group.Name == "listGroupDevices")
			{
				AddDeviceForm formToShow=new AddDeviceForm();
				formToShow.newDeviceForm=false;
				// deviceToShow is the instance held in DataBase, so any change the dialog makes
				// applies directly.
				formToShow.deviceToShow=DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as Device;
				if (formToShow.ShowDialog()==DialogResult.OK)
				{
					updateItems();
					updateScripts();
					updateScriptItems();
				}
				formToShow.Dispose();
			}
			//Окно свойств СМС
			else if(MainListView.SelectedItems[0].Group.Name == "listGrSmsMess")
			{
				addSmsForm formToShow=new addSmsForm();
				formToShow.NewSmsForm=false;
				// The same edit-mode setup as for devices, applied to an SMS object.
				formToShow.SmsToShow=DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as SMS;
				if (formToShow.ShowDialog()==DialogResult.OK)
				{
					updateItems();
					updateScripts();
					updateScriptItems();
				}
				formToShow.Dispose();
			}
			//Окно свойств ИК
			else if(MainListView.SelectedItems[0].Group.Name == "listGrIrCmd")
			{
				addIrCmdForm formToShow=new addIrCmdForm();
				formToShow.NewIRForm=false;
				// The same setup applied to an IRCommand.
				formToShow.IRToShow=DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as IRCommand;
				if(formToShow.ShowDialog()==DialogResult.OK)
				{
					updateItems();
					updateScripts();
					updateScriptItems();
				}
				formToShow.Dispose();
			}
			//Окно свойств переменной
			else if(MainListView.SelectedItems[0].Group.Name == "listGrVar")
			{
				addVarForm formToShow=new addVarForm();
				formToShow.newVariableForm=false;
				// The same setup applied to a Variable.
				formToShow.VariableToShow=DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as Variable;
				if (formToShow.ShowDialog()==DialogResult.OK)
				{
					updateItems();
					updateScripts();
					updateScriptItems();
				}
				formToShow.Dispose();
			}
			//Окно свойств таймера
			else if(MainListView.SelectedItems[0].Group.Name == "listGrTms")
			{
				addTimerForm formToShow=new addTimerForm();
				formToShow.NewTimerForm=false;
				// The same setup applied to a DelayTimer.
				formToShow.TimerToShow=DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as DelayTimer;
				if (formToShow.ShowDialog()==DialogResult.OK)
				{
					updateItems();
					updateScripts();
					updateScriptItems();
				}
				formToShow.Dispose();
			}
			//Окно свойств ключа
			else if(MainListView.SelectedItems[0].Group.Name == "listGrKeys")
			{
				addKeyForm formToShow=new addKeyForm();
				formToShow.NewKeyForm=false;
				// The same setup applied to a Key.
				formToShow.KeyToShow=DataBase.GetObjectByName(MainListView.SelectedItems[0].Text) as Key;
				if (formToShow.ShowDialog()==DialogResult.OK)
				{
					updateItems();
					updateScripts();
					updateScriptItems();
				}
				formToShow.Dispose();
			}
			// updateItems runs once more whatever the outcome, including for groups that no branch
			// handles.
			updateItems();
		}
		
		// Событие "Новая вкладка_Click"
		private void newTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		
		// Событие "Скопировать_Click"
		private void копироватьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//проверка на выбранное имя скрипта
			if (ScriptListBox.SelectedIndices.Count == 0) return;
			//имя для копии
			//окно ввода имени
			changeScriptNameForm NameForm = new changeScriptNameForm();
			// The selected script is copied with Script's copy constructor, renamed to the entered
			// name and added to DataBase; on Cancel nothing is created.
			if (NameForm.ShowDialog() == DialogResult.OK)
			{
				Script Script = new Script(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script);
				Script.Name = NameForm.name;
				DataBase.Add(Script);
				updateScripts();
			}
			NameForm.Dispose();
		}

		// Событие "Очистить лог-файл"
		private void очиститьToolStripMenuItem_Click(object sender, EventArgs e)
		{	
			try
			{
				// Any exception from clearing the log is swallowed, so the user gets no feedback
				// either way.
				Service.LogClear();
			}
			catch{}
		}

		// Событие "Просмотр лога-файла"
		private void посмотретьToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The log is read from the working directory, where Service writes it, and shown in a
			// read-only window.
			try
			{
				// The log window is modeless and is not kept in a field. A form opened with Show
				// is disposed when the user closes it.
				Form logForm = new Form();
				TextBox logBox = new TextBox();
				logBox.Multiline = true;
				logBox.ReadOnly = true;
				logBox.ScrollBars = ScrollBars.Both;
				logBox.Dock = DockStyle.Fill;
				// The path is relative, so the file is resolved against the current working
				// directory. A missing file throws, and the catch shows the exception's message.
				logBox.Text = System.IO.File.ReadAllText("CONF_logfile.txt");
				logForm.Text = "Лог-файл";
				logForm.Controls.Add(logBox);
				logForm.Show();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// Событие "Просмотр дерева лога в xml формате - файл tree.xml"
		private void xmlToolStripMenuItem_Click(object sender, EventArgs e)
		{	
		}
		
		 // Событие "Перезагрузка ПЛК"
		private void toolStripMenuItemRebootPLCLight_Click(object sender, EventArgs e)
		{
			// Reset returns true on success. The success message appears only for languages 'r'
			// and 'e', while any language other than 'r' gets the English failure text.
			if (Service.PLCDriver.Reset())
			{
				if(program.AppLanguage=='r')
					MessageBox.Show("Контроллер перезагружен!");
				if(program.AppLanguage=='e')
					MessageBox.Show("Controller rebooted!");
			}
			else
				if (program.AppLanguage == 'r')
					MessageBox.Show("При перезагрузке произошла ошибка!");
				else
					MessageBox.Show("An error occurred while rebooting!");
		}
		private void toolStripMenuItemRebootPLCFull_Click(object sender, EventArgs e)
		{
			// When PlcInterface is 'l', the user must first confirm the warning about losing
			// ethernet access. Answering No returns before anything is sent.
			if (program.PlcInterface =='l')
			{
				if (program.AppLanguage == 'r')
					if (MessageBox.Show("После перезагрузки до заводского состояния связь с контроллером через ethernet станет не возможна. Вам необходимо будет подключиться к контроллеру по USB для настройки. Вы хотите продолжить?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						return;
				if (program.AppLanguage == 'e')
					if (MessageBox.Show("After rebooting to the factory state, communication with the controller via ethernet will not be possible. You will need to connect to the controller via USB to configure. Do you want to continue?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						return;
			}
			// A full reset is ResetTFD followed, on success, by an ordinary Reset. The UI thread
			// is blocked for the 4000 ms pause between the two calls.
			if (Service.PLCDriver.ResetTFD())
			{
				Thread.Sleep(4000);
				if (Service.PLCDriver.Reset())
				{
					// Both a failed ResetTFD and a failed Reset lead to the same failure message.
					if (program.AppLanguage == 'r')
						MessageBox.Show("Контроллер перезагружен!");
					if (program.AppLanguage == 'e')
						MessageBox.Show("Controller rebooted!");
				}
				else
					if (program.AppLanguage == 'r')
						MessageBox.Show("При перезагрузке произошла ошибка!");
					else
						MessageBox.Show("An error occurred while rebooting!");
			}
			else
				if (program.AppLanguage == 'r')
					MessageBox.Show("При перезагрузке произошла ошибка!");
				else
					MessageBox.Show("An error occurred while rebooting!");
		}

		//-------------------------------------------------------
		
		//Интерфейсная часть
		private void UpdateStatusProcess_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// UserState carries the value from PLCDriver.GetState in DoWork. Convert.ToInt32 turns
			// a null state into 0, so null is handled as the idle case, while a non-numeric string
			// throws. If the worker was started on the UI thread, ProgressChanged is raised there,
			// which is what lets this handler change controls.
			switch (Convert.ToInt32(e.UserState))
			{
				case 0: //не выполняется
					// Idle: writing and reading are enabled, Stop is disabled, and btnStart uses
					// image 1.
					StateStatusBox.Text = msg1_StateStatusBox;
					btnMake.Enabled = true;
					btnStart.Enabled = true;
					btnStart.ImageIndex = 1;
					btnStop.Enabled = false;
					toolStripMenuItemWriteToPLC.Enabled = true;
					toolStripMenuItemStartPausePLC.Enabled = true;
					toolStripMenuItemStopPLC.Enabled = false;
					toolStripMenuItemReadFromPLC.Enabled = true;

					if (program.AppLanguage == 'r')
					{
						toolStripMenuItemWriteToPLC.Text = "Запись в контроллер";
						toolStripMenuItemStartPausePLC.Text = "Старт";
						toolStripMenuItemStopPLC.Text = "Стоп";
						toolStripMenuItemReadFromPLC.Text = "Чтение из контроллера";
					}
					if (program.AppLanguage == 'e')
					{
						toolStripMenuItemWriteToPLC.Text = "Write to PLC";
						toolStripMenuItemStartPausePLC.Text = "Start";
						toolStripMenuItemStopPLC.Text = "Stop";
						toolStripMenuItemReadFromPLC.Text = "Read from PLC";
					}
					break;
					
				// The start/pause item becomes Pause and btnStart switches to image 0, while
				// writing and reading are disabled.
				case 1: //выполняется
					StateStatusBox.Text = msg2_StateStatusBox;
					btnMake.Enabled = false;
					btnStart.Enabled = true;
					btnStart.ImageIndex = 0;
					btnStop.Enabled = true;
					toolStripMenuItemWriteToPLC.Enabled = false;
					toolStripMenuItemStartPausePLC.Enabled = true;
					toolStripMenuItemStopPLC.Enabled = true;
					toolStripMenuItemReadFromPLC.Enabled = false;

					if (program.AppLanguage == 'r')
					{
						toolStripMenuItemWriteToPLC.Text = "Запись в контроллер";
						toolStripMenuItemStartPausePLC.Text = "Пауза";
						toolStripMenuItemStopPLC.Text = "Стоп";
						toolStripMenuItemReadFromPLC.Text = "Чтение из контроллера";
					}
					if (program.AppLanguage == 'e')
					{
						toolStripMenuItemWriteToPLC.Text = "Write to PLC";
						toolStripMenuItemStartPausePLC.Text = "Pause";
						toolStripMenuItemStopPLC.Text = "Stop";
						toolStripMenuItemReadFromPLC.Text = "Read from PLC";
					}
					break;
					
				// Same enabled states as state 1, but the start item and image return to Start.
				case 2: //Отладка
					StateStatusBox.Text = msg3_StateStatusBox;
					btnMake.Enabled = false;
					btnStart.Enabled = true;
					btnStart.ImageIndex = 1;
					btnStop.Enabled = true;
					toolStripMenuItemWriteToPLC.Enabled = false;
					toolStripMenuItemStartPausePLC.Enabled = true;
					toolStripMenuItemStopPLC.Enabled = true;
					toolStripMenuItemReadFromPLC.Enabled = false;

					if (program.AppLanguage == 'r')
					{
						toolStripMenuItemWriteToPLC.Text = "Запись в контроллер";
						toolStripMenuItemStartPausePLC.Text = "Старт";
						toolStripMenuItemStopPLC.Text = "Стоп";
						toolStripMenuItemReadFromPLC.Text = "Чтение из контроллера";
					}
					if (program.AppLanguage == 'e')
					{
						toolStripMenuItemWriteToPLC.Text = "Write to PLC";
						toolStripMenuItemStartPausePLC.Text = "Start";
						toolStripMenuItemStopPLC.Text = "Stop";
						toolStripMenuItemReadFromPLC.Text = "Read from PLC";
					}
					break;
					
				// An unknown state changes only the status text; buttons and menu items keep their
				// previous state.
				default: //неизвестное состояние
					StateStatusBox.Text = msg4_StateStatusBox;
					break;
			}
		}
		
		//Событие "запросить у ПЛК его состояние"
		private void UpdateStatusProcess_DoWork(object sender, DoWorkEventArgs e)
		{
			// The loop has no exit and queries the controller every 1000 ms for as long as the
			// process runs. ReportProgress requires WorkerReportsProgress to be true, otherwise it
			// throws InvalidOperationException.
			while (true)
			{
				UpdateStatusProcess.ReportProgress(0, Service.PLCDriver.GetState());
				Thread.Sleep(1000);
			}
		}
		
		private void readEthConfigToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The driver writes the controller's ethernet configuration to the chosen file; on
			// failure only ErrorMessage is shown.
			SaveFileDialog sd = new SaveFileDialog();

			if (sd.ShowDialog() == DialogResult.OK)
			{
				if (!Service.PLCDriver.GetEthernetConfig(sd.FileName))
				{
					MessageBox.Show(Service.PLCDriver.ErrorMessage);
				}
			}
		}
		
		private void nodeListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (saveNodeListDlg.ShowDialog() == DialogResult.OK)
			{
				// The controller's list of bus nodes is saved to the chosen file; on failure only
				// the driver's error text is shown.
				if (!Service.PLCDriver.GetNodeList(saveNodeListDlg.FileName))
				{
					MessageBox.Show(Service.PLCDriver.ErrorMessage);
				}
			}
		}
		
		#region old
				
		// Событие "Перетаскивает объект в область IfListBox", проверяем, добавляем операнд или нет
		private void IfListBox_DragDrop(object sender, DragEventArgs e)
		{
			// Builds an IF condition from the dropped object. A dropped object of any other type
			// ends the handler without opening a dialog or redrawing.
			if(IfListBox.Enabled == false)
				return;
			
			makeOperatorForm mkOperForm = new makeOperatorForm();
			mkOperForm.label = "ЕСЛИ";
			mkOperForm.IsIf = true;
			
			Operator op;
			if(e.Data.GetData("DataLib.Device") is Device)
			{
				op = new DataLib.Operator();
				// For a Device, LeftOperand1 holds the device name and the other three operands
				// start as null.
				op.LeftOperand1 = (e.Data.GetData("DataLib.Device") as Device).Name;
				op.LeftOperand2 = null;
				op.RightOperand1 = null;
				op.RightOperand2 = null;
				
				mkOperForm._operator = new DataLib.Operator(op);
			}
			else if(e.Data.GetData("DataLib.Variable") is Variable)
			{
				op = new DataLib.Operator();
				// For a Variable, the timer and the SMS, LeftOperand1 holds a category label and
				// LeftOperand2 holds the object's name.
				op.LeftOperand1 = "Переменная";
				op.LeftOperand2 = (e.Data.GetData("DataLib.Variable") as Variable).Name;
				op.RightOperand1 = null;
				op.RightOperand2 = null;
				
				mkOperForm._operator = new DataLib.Operator(op);
			}
			else if(e.Data.GetData("DataLib.DelayTimer") is DelayTimer)
			{
				op = new DataLib.Operator();
				op.LeftOperand1 = "Таймер";
				op.LeftOperand2 = (e.Data.GetData("DataLib.DelayTimer") as DelayTimer).Name;
				op.RightOperand1 = null;
				op.RightOperand2 = null;
				
				mkOperForm._operator = new DataLib.Operator(op);
			}
			else if(e.Data.GetData("DataLib.SMS") is SMS)
			{
				op = new DataLib.Operator();
				op.LeftOperand1 = "Ключ/СМС";
				op.LeftOperand2 = (e.Data.GetData("DataLib.SMS") as SMS).Name;
				op.RightOperand1 = null;
				op.RightOperand2 = null;
				
				mkOperForm._operator = new DataLib.Operator(op);
			}
			else if(e.Data.GetData("DataLib.Key") is Key)
			{				
				// A Key is stored with the literal labels shown here and not with its own name.
				op = new DataLib.Operator();
				op.LeftOperand1 = "Ключ/СМС";
				op.LeftOperand2 = "Ключ";
				op.RightOperand1 = null;
				op.RightOperand2 = null;
				
				mkOperForm._operator = new DataLib.Operator(op);
			}
			else { mkOperForm.Dispose(); return; }
			
			// On OK the operator is appended to the end of ifArray of the script currently
			// selected in ScriptListBox.
			if(mkOperForm.ShowDialog() == DialogResult.OK)
			{
				(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Add(mkOperForm._operator);
			}
			
			mkOperForm.Dispose();
			// Both the operator lists and the item views are redrawn, whether or not an operator
			// was added.
			updateScriptItems();
			updateItems();
		}

		// Событие "Объект над областью IfListBox".
		private void IfListBox_DragEnter(object sender, DragEventArgs e)
		{
			// As with the debug panel, Move is allowed for any content; the drop handler filters
			// the types.
			e.Effect = System.Windows.Forms.DragDropEffects.Move;
		}
		#endregion
	}
}
