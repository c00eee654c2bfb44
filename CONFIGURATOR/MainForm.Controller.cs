/*
 * Handles the main window's drag-and-drop of devices, variables and timers into a script's THEN
 * and ELSE lists, and its menu commands that talk to the PLC through Service.PLCDriver. A drop
 * builds an Operator, lets makeOperatorForm edit it modally, appends it to the selected Script
 * found by name in DataBase, then refreshes the lists. The PLC commands pick Russian or English
 * message text from program.AppLanguage, and most of them check program.PlcVersion before calling
 * the driver. The firmware update writes a chosen file, reads it back and compares the two byte by
 * byte with FileCompare before it calls WriteFirmware. The source editor is filled from a
 * ccpScript in DataBase or, failing that, from a prototype text file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanguageLib;
using DataLib;

namespace CONFIGURATOR
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs only while ThenListBox is enabled, so drops on a disabled list are ignored. The
		/// dialog gets the THEN caption and IsIf set to false, the same IsIf setting the ELSE
		/// handler uses.
		/// </summary>
		private void ThenListBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(ThenListBox.Enabled)
			{
				makeOperatorForm mkOperForm;
				Operator oper;

				mkOperForm = new makeOperatorForm();
				mkOperForm.label = "ТОГДА";
				mkOperForm.IsIf = false;

				// A device drop puts the device name in LeftOperand1, while variables and timers
				// put a type tag in LeftOperand1 and their name in LeftOperand2. Any other dragged
				// data returns before the dialog is shown, and the unused dialog is disposed.
				if(e.Data.GetData("DataLib.Device") is Device)
				{
					// Each drop seeds a fresh Operator with both right operands null, so the
					// dialog starts with only the left side filled from the dragged item.
					oper = new Operator();
					oper.LeftOperand1 = ((e.Data.GetData("DataLib.Device") as Device).Name);
					oper.LeftOperand2 = null;
					oper.RightOperand1 = null;
					oper.RightOperand2 = null;
					mkOperForm._operator = oper;
				}
				else
					if(e.Data.GetData("DataLib.Variable") is Variable)
					{
						oper = new Operator();
						oper.LeftOperand1 = "Переменная";
						oper.LeftOperand2 = ((e.Data.GetData("DataLib.Variable") as Variable).Name);
						oper.RightOperand1 = null;
						oper.RightOperand2 = null;
						mkOperForm._operator = oper;
					}
					else
						if(e.Data.GetData("DataLib.DelayTimer") is DelayTimer)
						{
							oper = new Operator();
							oper.LeftOperand1 = "Таймер";
							oper.LeftOperand2 = ((e.Data.GetData("DataLib.DelayTimer") as DelayTimer).Name);
							oper.RightOperand1 = null;
							oper.RightOperand2 = null;
							mkOperForm._operator = oper;
						}
						else { mkOperForm.Dispose(); return; }

				// Only an OK result adds the operator. It goes to thenArray of the Script whose
				// name is the text of the first selected item in ScriptListBox, so a script must
				// be selected when the drop happens.
				if(mkOperForm.ShowDialog() == DialogResult.OK)
					(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.Add(mkOperForm._operator);
				// The dialog is disposed and both views are refreshed whether the user confirmed
				// or cancelled.
				mkOperForm.Dispose();
				updateScriptItems();
				updateItems();
			}
		}

		/// <summary>
		/// Any dragged data is accepted with Move here. The type check happens only on drop, where
		/// data that is not a Device, Variable or DelayTimer is discarded.
		/// </summary>
		private void ThenListBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Follows the same flow as ThenListBox_DragDrop, differing only in the ELSE caption and in
		/// appending the operator to the script's elseArray.
		/// </summary>
		private void ElseListBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(ElseListBox.Enabled)
			{
				makeOperatorForm mkOperForm;
				Operator oper;

				mkOperForm = new makeOperatorForm();
				mkOperForm.label = "ИНАЧЕ";
				mkOperForm.IsIf = false;

				if(e.Data.GetData("DataLib.Device") is Device)
				{
					oper = new Operator();
					oper.LeftOperand1 = ((e.Data.GetData("DataLib.Device") as Device).Name);
					oper.LeftOperand2 = null;
					oper.RightOperand1 = null;
					oper.RightOperand2 = null;
					mkOperForm._operator = oper;
				}
				else
					if(e.Data.GetData("DataLib.Variable") is Variable)
					{
						oper = new Operator();
						oper.LeftOperand1 = "Переменная";
						oper.LeftOperand2 = ((e.Data.GetData("DataLib.Variable") as Variable).Name);
						oper.RightOperand1 = null;
						oper.RightOperand2 = null;
						mkOperForm._operator = oper;
					}
					else
						if(e.Data.GetData("DataLib.DelayTimer") is DelayTimer)
						{
							oper = new Operator();
							oper.LeftOperand1 = "Таймер";
							oper.LeftOperand2 = ((e.Data.GetData("DataLib.DelayTimer") as DelayTimer).Name);
							oper.RightOperand1 = null;
							oper.RightOperand2 = null;
							mkOperForm._operator = oper;
						}
						else { mkOperForm.Dispose(); return; }

				if(mkOperForm.ShowDialog() == DialogResult.OK)
					(DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.Add(mkOperForm._operator);
				mkOperForm.Dispose();
				updateScriptItems();
				updateItems();
			}
		}

		private void ElseListBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;          
		}

		/// <summary>
		/// Shows plcInfoForm modally and disposes it once the user closes it.
		/// </summary>
		private void информацияОПЛКToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			plcInfoForm f = new plcInfoForm();
			f.ShowDialog();
			f.Dispose();
		}

		/// <summary>
		/// ReadToEnd consumes the whole file on the first pass. The loop body therefore runs once
		/// for a non-empty file and not at all for an empty one, and in that case the editor keeps
		/// its previous text. Four newlines are appended either way. A missing prototype file makes
		/// the StreamReader constructor throw.
		/// </summary>
		private void SetTextPrototype() 
		{
			StreamReader sr = new StreamReader(Application.StartupPath + @"\compiler\project\src\prototype.txt");
			while(!sr.EndOfStream)
			{
				SourceControl.Text = sr.ReadToEnd();
			}
			sr.Close();
			SourceControl.Text = SourceControl.Text + "\n\n\n\n"; 
		}

		/// <summary>
		/// Every object in DataBase is checked, so if several ccpScript objects exist the last
		/// one's Text ends up in the editor. If there are none, the prototype file is loaded
		/// instead.
		/// </summary>
		private void UpdateccpScripte()
		{
			bool found = false;

			foreach(BaseObject b in DataBase)
			{
				if(b is ccpScript)
				{
					SourceControl.Text = (b as ccpScript).Text;
					found = true;
				}
			}     
   
			if(!(found)) SetTextPrototype();
		}

		/// <summary>
		/// Keeps the first column 4 pixels narrower than the list and hides the header. Nothing
		/// happens while the list has no columns.
		/// </summary>
		private void MainListView_Resize(object sender, System.EventArgs e)
		{
			if (MainListView.Columns.Count > 0)
			{
				MainListView.Columns[0].Width = MainListView.Width - 4;
				MainListView.HeaderStyle = ColumnHeaderStyle.None;
			}
		}

		private void toolStripMenuItemReadFromPLC_Click(object sender, System.EventArgs e)
		{
			// All message strings stay empty unless AppLanguage is 'r' or 'e'.
			string label_Error = "", label_Message_1 = "", label_Message_2 = "", label_Message_3 = "", label_Message_4 = "", label_Message_5 = "", label_Message_6 = "";

			if(program.AppLanguage=='r')
			{
				label_Error = "Ошибка";
				label_Message_1 = "При чтении файла логики из контроллера произошла ошибка:\n";
				label_Message_2 = "При чтении файла списка устройств из контроллера произошла ошибка:\n";
				label_Message_3 = "При чтении файла архива конфигурации из контроллера произошла ошибка:\n";
				label_Message_4 = "Файл архива конфигурации успешно прочитан из контроллера и сохранен в папке конфигуратора под именем PLC_ConfigurationFromPLC.zip";
				label_Message_5 = "Чтение файла архива конфигурации возможно только если текущая версия прошивки контроллера не ниже 2.10; чтение не может быть выполнено.";
				label_Message_6 = "Чтение файла конфигурации";
			}

			if (program.AppLanguage == 'e')
			{
				label_Error = "Error";
				label_Message_1 = "An error occurred while reading the logic file from PLC:\n";
				label_Message_2 = "An error occurred while reading the device list file from PLC:\n";
				label_Message_3 = "An error occurred while reading the configuration archive file from PLC:\n";
				label_Message_4 = "The configuration archive file was successfully read from PLC and saved in the Configurator folder under the name PLC_ConfigurationFromPLC.zip";
				label_Message_5 = "Reading configuration archive file from PLC is possible only if the current PLC firmware version is not lower than 2.10; reading cannot be executed.";
				label_Message_6 = "Reading configuration file";
			}

			// 210 matches the 2.10 firmware minimum stated in the messages. The three reads are
			// independent: a failed logic or node-list read only shows a warning, and the next
			// read still runs. Each warning appends PLCDriver.ErrorMessage, read right after the
			// call that failed. Only the zip archive read reports success.
			if(program.PlcVersion>=210)
			{
				if(!Service.PLCDriver.GetLogic(Application.StartupPath + @"\PLC_Logic.copy")) 
					MessageBox.Show(label_Message_1 + Service.PLCDriver.ErrorMessage, label_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				if(!Service.PLCDriver.GetNodeList(Application.StartupPath + @"\PLC_NodeList.copy")) 
					MessageBox.Show(label_Message_2 + Service.PLCDriver.ErrorMessage, label_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				if(!Service.PLCDriver.GetZipConf(Application.StartupPath + @"\PLC_ConfigurationFromPLC.zip")) 
					MessageBox.Show(label_Message_3 + Service.PLCDriver.ErrorMessage, label_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else 
					MessageBox.Show(label_Message_4, label_Message_6, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
				MessageBox.Show(label_Message_5, label_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}



		/// <summary>
		/// Returns true at once when the two path strings are equal, without opening either file,
		/// and false when the lengths differ. Otherwise it reads both files a byte at a time until
		/// a mismatch or the end. For example, two equal 3-byte files match on three reads; on the
		/// fourth, both ReadByte calls return -1, the loop stops, and the difference of 0 gives
		/// true.
		/// </summary>
		private bool FileCompare(string file1, string file2) 
		{
			int file1byte;
			int file2byte;

			// Files opened with FileMode.Open must already exist, or the FileStream constructor
			// throws. They are only read, so a read-only firmware file opens as well.
			if(file1 == file2)	return true;

			FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
			FileStream fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read);

			// Check the file sizes. If they are not the same, the files are not the same.
			if (fs1.Length != fs2.Length)
			{
				// Close the file
				fs1.Close();
				fs2.Close();

				// Return false to indicate files are different
				return false;
			}

			// Read and compare a byte from each file until either a
			// non-matching set of bytes is found or until the end of
			// file1 is reached.
			do 
			{
				// Read one byte from each file.
				file1byte = fs1.ReadByte();
				file2byte = fs2.ReadByte();
			}
			while ((file1byte == file2byte) && (file1byte != -1));

			// Close the files.
			fs1.Close();
			fs2.Close();

			// Return the success of the comparison. "file1byte" is
			// equal to "file2byte" at this point only if the files are
			// the same.
			return ((file1byte - file2byte) == 0);
		}

		/// <summary>
		/// The steps form a fixed chain, and any failure stops it with a warning: confirmation,
		/// file choice, size check, ClearAllWIndex, SetFirmware, reading the firmware back into
		/// PLC_Firmware.copy, then comparing that copy with the chosen file. WriteFirmware runs
		/// only at the end of the chain.
		/// </summary>
		private void toolStripMenuItemFirmwareToPLC_Click(object sender, System.EventArgs e)
		{
			string label_Firmware = "", label_Message_1 = "", label_Message_2 = "", label_Message_3 = "", label_Message_4 = "", label_Message_5 = "", label_Message_6 = "";

			if(program.AppLanguage=='r')
			{
				label_Firmware = "Обновление прошивки контроллера";
				label_Message_1 = "Обновление прошивки контроллера возможно только если текущая версия прошивки контроллера не ниже 2.10; обновление не может быть выполнено.";
				label_Message_2 = "Вы действительно хотите обновить прошивку контроллера?\r\nПроцесс обновления может занять несколько минут.\r\nОбеспечьте стабильное электропитание контроллера на это время.\r\nНе закрывайте конфигуратор до окончания прошивки или сообщения об ошибке.\r\nВыберите файл прошивки.";
				label_Message_3 = "Выбранный файл не является файлом прошивки.";
				label_Message_4 = "Запись файла прошивки в контроллер не удалась. Прошивка контроллера не обновлена.";
				label_Message_5 = "Файл прошивки записан в контроллер не верно. Прошивка контроллера не обновлена.";
				label_Message_6 = "Файл прошивки успешно записан в контроллер.\r\nСейчас контроллер обновит прошивку и перезагрузится.\r\nПроцесс займет 1 минуту.\r\nНе выключайте контроллер.";
			}

			if(program.AppLanguage == 'e')
			{
				label_Firmware = "PLC firmware update";
				label_Message_1 = "PLC firmware update is possible only if the current PLC firmware version is not lower than 2.10; update cannot be executed.";
				label_Message_2 = "Are you sure you want to update the PLC firmware?\r\nThe update process may take several minutes.\r\nProvide stable power PLC at this time.\r\nDo not close the configurator until the end of the firmware or error message.\r\nSelect firmware file.";
				label_Message_3 = "Selected file is not a firmware file.";
				label_Message_4 = "Writing the firmware file to PLC is failed. PLC firmware is not updated.";
				label_Message_5 = "Firmware file is not written to PLC correctly. PLC firmware is not updated.";
				label_Message_6 = "Firmware file was successfully written to PLC.\r\nNow the controller will update the firmware and reboot.\r\nThe process will take 1 minute.\r\nDo not turn off PLC.";
			}


			if(program.PlcVersion>=210)
			{
				if(MessageBox.Show(label_Message_2, label_Firmware, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if(openFileDialogFirmware.ShowDialog() == DialogResult.OK)
					{
						FileInfo fi = new System.IO.FileInfo(openFileDialogFirmware.FileName);
						// The chosen file must be between 196608 and 196800 bytes long, inclusive.
						// Any other size is rejected as not a firmware file before the PLC is
						// contacted.
						if((fi.Length >= 196608)&&(fi.Length <= 196800))
						{
							if(!Service.PLCDriver.ClearAllWIndex())
							{
								//ошибка
								MessageBox.Show(label_Message_4, label_Firmware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
								if(!Service.PLCDriver.SetFirmware(openFileDialogFirmware.FileName))
								{
									//ошибка
									MessageBox.Show(label_Message_4, label_Firmware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								else
								{
									// The read-back copy is saved in the startup folder and then
									// compared with the chosen file. FileCompare throws if either
									// file cannot be opened.
									if(!Service.PLCDriver.GetFirmware(Application.StartupPath + @"\PLC_Firmware.copy"))
									{
										//ошибка
										MessageBox.Show(label_Message_5, label_Firmware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
									else
									{
										if(FileCompare(openFileDialogFirmware.FileName, Application.StartupPath + @"\PLC_Firmware.copy"))
										{
											// Reached only when the read-back copy is
											// byte-for-byte identical to the chosen file.
											Service.PLCDriver.WriteFirmware();
											MessageBox.Show(label_Message_6, label_Firmware, MessageBoxButtons.OK);
										}
										else MessageBox.Show(label_Message_5, label_Firmware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
								}
							}

						}
						else MessageBox.Show(label_Message_3, label_Firmware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			else
				MessageBox.Show(label_Message_1, label_Firmware, MessageBoxButtons.OK);
		}

		/// <summary>
		/// Saves the PLC's firmware as PLC_Firmware.bin in the startup folder, behind the same 210
		/// version check. Unlike the update path, no comparison follows the read.
		/// </summary>
		private void toolStripMenuItemFirmwareFromPLC_Click(object sender, System.EventArgs e)
		{
			string label_Firmware = "", label_Message_1 = "", label_Message_2 = "", label_Message_3 = "";

			if(program.AppLanguage=='r')
			{
				label_Firmware = "Считывание файла прошивки из контроллера";
				label_Message_1 = "Считывание файла прошивки из контроллера возможно только если текущая версия прошивки контроллера не ниже 2.10; считывание не может быть выполнено.";
				label_Message_2 = "Считывание файла прошивки из контроллера не удалось.";
				label_Message_3 = "Файл прошивки успешно прочитан из контроллера и сохранен в папке конфигуратора под именем PLC_Firmware.bin";
			}

			if(program.AppLanguage == 'e')
			{
				label_Firmware = "Read firmware file from PLC";
				label_Message_1 = "Reading the firmware file from PLC is possible only if the current controller firmware version is not lower than 2.10; reading cannot be performed.";
				label_Message_2 = "Reading the firmware file from the controller failed.";
				label_Message_3 = "Firmware file was successfully read from PLC and saved in the Configurator folder under the name PLC_Firmware.bin";
			}

			if(program.PlcVersion>=210)
			{
				if(!Service.PLCDriver.GetFirmware(Application.StartupPath + @"\PLC_Firmware.bin")) 
					MessageBox.Show(label_Message_2, label_Firmware, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else 
					MessageBox.Show(label_Message_3, label_Firmware, MessageBoxButtons.OK);

			}
			else
				MessageBox.Show(label_Message_1, label_Firmware, MessageBoxButtons.OK);
		}

		/// <summary>
		/// Calls WriteFirmware directly, without the version check, confirmation, read-back or
		/// comparison that the firmware update handler goes through first.
		/// </summary>
		private void firmwaretestToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Service.PLCDriver.WriteFirmware();
		}

		/// <summary>
		/// Unlike most PLC commands here, this one does not check PlcVersion. DateTime.Now, the
		/// computer's local time, is taken at the moment of the driver call, after the user
		/// confirms.
		/// </summary>
		private void toolStripMenuItemSetDateTime_Click(object sender, System.EventArgs e)
		{
			string label_StatusDateTime = "", label_Message_1 = "", label_Message_2 = "", label_Message_3 = "";
			if (program.AppLanguage == 'r')
			{
				label_StatusDateTime = "Дата и время контроллера";
				label_Message_1 = "Дата и время контроллера будут установлены по системному времени компьютера.\r\nВы хотите установить дату и время контроллера?";
				label_Message_2 = "Дата и время контроллера установлены.";
				label_Message_3 = "Дата и время контроллера не установлены.";
			}
			if (program.AppLanguage == 'e')
			{
				label_StatusDateTime = "Date and time PLC";
				label_Message_1 = "Date and time of the PLC will be set by the system time of the computer.\r\nDo you want to set the date and time of the PLC?";
				label_Message_2 = "Date and time PLC is set.";
				label_Message_3 = "Date and time PLC are not set.";
			}

			if(MessageBox.Show(label_Message_1, label_StatusDateTime, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if(Service.PLCDriver.SetSysTime(DateTime.Now)) MessageBox.Show(label_Message_2, label_StatusDateTime, MessageBoxButtons.OK, MessageBoxIcon.Information);
				else MessageBox.Show(label_Message_3, label_StatusDateTime, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Shows the PLC time and the computer's current time together so they can be compared.
		/// Both are formatted by DateTime.ToString with the current culture, and the computer time
		/// is taken just after GetSysTime returns.
		/// </summary>
		private void toolStripMenuItemGetDateTime_Click(object sender, System.EventArgs e)
		{
			string label_StatusDateTime = "", label_Message_1 = "", label_Message_2 = "", label_Message_3 = "";
			if (program.AppLanguage == 'r')
			{
				label_StatusDateTime = "Дата и время контроллера";
				label_Message_1 = "Дата и время контроллера:";
				label_Message_2 = "дата и время компьютера:";
				label_Message_3 = "Считывание даты и времени контроллера возможно только если текущая версия прошивки контроллера не ниже 2.10; чтение не может быть выполнено.";
			}
			if (program.AppLanguage == 'e')
			{
				label_StatusDateTime = "Date and time PLC";
				label_Message_1 = "Date and time PLC:";
				label_Message_2 = "date and time computer:";
				label_Message_3 = "Reading date and time PLC is possible only if current PLC firmware version is not lower than 2.10; reading cannot be performed.";
			}

			if(program.PlcVersion>=210)
			{
				DateTime dt = Service.PLCDriver.GetSysTime();
				MessageBox.Show(label_Message_1+"\r\n"+(dt).ToString() + "\r\n" +label_Message_2+ "\r\n" + (DateTime.Now).ToString(), label_StatusDateTime, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(label_Message_3, label_StatusDateTime, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// components is disposed only on an explicit Dispose, when disposing is true. base.Dispose
		/// runs in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
