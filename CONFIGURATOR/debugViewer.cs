/*
 * Shows a table of live controller values and keeps it refreshed from a background thread. The
 * rows come from dragged-in devices (one row per public field), variables and delay timers. Each
 * row is a device-name box, a field-name box, an editable value box and a buttons panel, kept in
 * four parallel ArrayLists plus the isFocus list, all indexed by row. The source objects sit in
 * dragDropItems, and a row is matched back to its object by device and field text through IndexOf.
 * DoWork reads each row through MainForm.Service.PLCDriver and pushes text and colour to the UI
 * thread with Invoke. Methods that change the lists call Stop first and Start afterwards, and
 * pressing Enter in a value box writes the typed value back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DataLib;

namespace CONFIGURATOR
{        
    public partial class debugViewer : UserControl
    {
        #region vars

        //порт контроллера
        int _portNum = 0;
        /// <summary>
        /// Port number that DoWork assigns to PLCDriver.PortNum whenever the driver's ErrorMessage
        /// contains "PORT"; it is 0 until set from outside.
        /// </summary>
        public int portNum
        {
            get { return _portNum; }
            set { _portNum = value; }
        }

        //массив устройств
        volatile ArrayList dragDropItems;
        //массив фокусированности для value полей
        List<bool> isFocus;
        //массивы текстовых полей
        volatile ArrayList textBoxDeviceArray;
        /// <summary>
        /// Row i is the entry at index i in textBoxDeviceArray, textBoxFieldArray,
        /// textBoxValueArray, buttonsArray and isFocus alike, so every add or remove must touch all
        /// five lists at the same index or rows get mixed up.
        /// </summary>
        volatile ArrayList textBoxFieldArray;
        volatile ArrayList textBoxValueArray;
        //массив кнопок для каждой строки
        volatile ArrayList buttonsArray;
        #endregion

        /// <summary>
        /// Handed to Control.Invoke by DoWork so that setting Text happens on the UI thread; the
        /// constructor points it at UpdateTextBox.
        /// </summary>
        public UpdateText UpdateValueText;
        //поток, обновляющий поля
        Thread procces;

        /// <summary>
        /// All row lists start empty and the designer's single borders are switched off. The
        /// polling thread is only created here; it first runs when Start is called, which AddItem
        /// does after each drop.
        /// </summary>
        public debugViewer()
        {
            InitializeComponent();

            dragDropItems = new ArrayList();
            textBoxDeviceArray = new ArrayList();
            textBoxFieldArray = new ArrayList();
            textBoxValueArray = new ArrayList();
            buttonsArray = new ArrayList();
            isFocus = new List<bool>();

            leftBox.BorderStyle = BorderStyle.None;
            rightBox.BorderStyle = BorderStyle.None;

            UpdateValueText = new UpdateText(UpdateTextBox);

            //создание потока для обновления полей дебаггера
            procces = new Thread(DoWork);
        }

        //метод выгрузки потока дебаггера
        public void TerminateProccess()
        {
            // A suspended thread is resumed before Abort so that it runs again and can be ended.
            if(procces.ThreadState == ThreadState.Suspended)
                procces.Resume();
            procces.Abort();
        }

        #region Add / Delete / Up Rows in Debugger

        //добавить строку достебаггера
        private void AddRow(string deviceName, string fieldName)
        {
            // Builds one row by appending one entry to isFocus and one control to each of the four
            // lists, in the same order, so that the index of the new row matches across all of
            // them. Setting Parent places each control in its column panel.
            isFocus.Add(false);

            TextBox device = new TextBox();
            device.Parent = leftBox.Panel1;
            device.BorderStyle = BorderStyle.FixedSingle;
            device.Dock = DockStyle.Top;
            device.ReadOnly = true;
            device.Text = deviceName;
            textBoxDeviceArray.Add(device);

            TextBox field = new TextBox();
            field.Parent = leftBox.Panel2;
            field.BorderStyle = BorderStyle.FixedSingle;
            field.Dock = DockStyle.Top;
            field.ReadOnly = true;
            field.Text = fieldName;
            textBoxFieldArray.Add(field);

            TextBox value = new TextBox();
            value.Parent = rightBox.Panel1;
            value.BorderStyle = BorderStyle.FixedSingle;
            value.Dock = DockStyle.Top;
            value.ReadOnly = false;

            //обработка смены значения
            value.Leave += new EventHandler(ChangeValue);
            value.Enter += new EventHandler(EnterFocusValueBox);
            value.KeyPress += new KeyPressEventHandler(PressEnterValueBox);

            // The box shows "0" until the first poll of this row replaces it.
            value.Text = "0";
            textBoxValueArray.Add(value);

            // Delete and move-up presses arrive with this panel as sender; DeleteRow and UpRow
            // find the row by the panel's position in buttonsArray.
            buttons buttons = new buttons();
            buttons.Parent = rightBox.Panel2;
            buttons.deleteEvent += new BtnPress(DeleteRow);
            buttons.upMoveEvent += new BtnPress(UpRow);
            buttons.Dock = DockStyle.Top;
            buttonsArray.Add(buttons);
        }

        /// <summary>
        /// Polling is stopped while rows are added. A Device already held in dragDropItems adds
        /// nothing, and Start is called before the early return so polling is not left off. Only
        /// fields with IsPublic set get rows, so a device with no public fields is stored but shows
        /// no rows. A Variable or DelayTimer gets a single row whose device column reads "Главный
        /// контроллер". Any other object adds nothing, and Start still runs at the end.
        /// </summary>
        public void AddItem(object item)
        {
            Stop();

            if (item is Device)
            {
                if (dragDropItems.Contains(item))
                {
                    Start();
                    return;
                }

                for (int j = (item as Device).Type.Fields.Count - 1; j >= 0; j--)
                {
                    if (((item as Device).Type.Fields[j] as DeviceField).IsPublic == true)
                        AddRow((item as Device).Name, ((item as Device).Type.Fields[j] as DeviceField).Name);
                }

                dragDropItems.Add(item);
            }
            else if (item is Variable)
            {
                AddRow("Главный контроллер", (item as Variable).Name);
                dragDropItems.Add(item);
            }
            else if (item is DelayTimer)
            {
                AddRow("Главный контроллер", (item as DelayTimer).Name);
                dragDropItems.Add(item);
            }

            Start();
        }

        /// <summary>
        /// The row index comes from the buttons panel, and findIndex is the source object that
        /// IndexOf finds for the row's text. A variable or timer is removed whole. For a device,
        /// only the matching field is taken out of its Type.Fields, and the device itself is
        /// dropped when that was its last field. Example: device D1 has fields F1 and F2 and shows
        /// two rows. Deleting F1 leaves D1 with F2. Deleting F2 afterwards finds Count == 1 and
        /// removes D1. The row's controls are then disposed and removed from all five lists at the
        /// same index.
        /// </summary>
        private void DeleteRow(object Sender)
        {
            int index = buttonsArray.IndexOf(Sender);
            int findIndex = IndexOf((textBoxDeviceArray[index] as TextBox).Text, (textBoxFieldArray[index] as TextBox).Text);

            Stop();

            if (dragDropItems[findIndex] is Variable)
            {
                dragDropItems.RemoveAt(findIndex);
            }
            else if (dragDropItems[findIndex] is DelayTimer)
            {
                dragDropItems.RemoveAt(findIndex);
            }
            else if (dragDropItems[findIndex] is Device)
            {
                //поле, которое необходимо удалить
                foreach (DeviceField i in (dragDropItems[findIndex] as Device).Type.Fields)
                {
                    // Each break leaves the foreach right after the collection being enumerated,
                    // or dragDropItems, has been changed.
                    if (i.Name == (textBoxFieldArray[index] as TextBox).Text)
                    {
                        //если при удалении поля останется пустой класс, то удаляем новый класс
                        if ((dragDropItems[findIndex] as Device).Type.Fields.Count == 1)
                        {
                            dragDropItems.RemoveAt(findIndex);
                            break;
                        }

                        (dragDropItems[findIndex] as Device).Type.Fields.Remove(i);
                        break;
                    }
                }

            }

            (textBoxDeviceArray[index] as TextBox).Dispose();
            // Disposing a control also takes it off its panel; for the buttons panel this raises
            // ControlRemoved and shrinks mainBox.
            textBoxDeviceArray.RemoveAt(index);

            (textBoxFieldArray[index] as TextBox).Dispose();
            textBoxFieldArray.RemoveAt(index);

            (textBoxValueArray[index] as TextBox).Dispose();
            textBoxValueArray.RemoveAt(index);

            (buttonsArray[index] as buttons).Dispose();
            buttonsArray.RemoveAt(index);

            isFocus.RemoveAt(index);

            Start();
        }

        //перемещение строки вверх
        private void UpRow(object Sender)
        {
            // The row index is taken from the pressed panel before polling is stopped.
            int index = buttonsArray.IndexOf(Sender);
            Stop();
            if (index == buttonsArray.Count) return;

            ArrayList device = new ArrayList();
            ArrayList field = new ArrayList();
            ArrayList val = new ArrayList();
            ArrayList mybutton = new ArrayList();

            // Walks rows 0 through index + 1 while skipping row index itself. The controls of each
            // visited row go into the temporary lists, and the front entry of each row list is
            // removed on every step.
            for (int i = 0; i < index + 2; i++)
            {
                if (i == index) continue;

                mybutton.Add(buttonsArray[i]);
                device.Add(textBoxDeviceArray[i]);
                field.Add(textBoxFieldArray[i]);
                val.Add(textBoxValueArray[i]);

                (textBoxDeviceArray[i] as TextBox).Dispose();
                textBoxDeviceArray.RemoveAt(0);

                (textBoxFieldArray[i] as TextBox).Dispose();
                textBoxFieldArray.RemoveAt(0);

                (textBoxValueArray[i] as TextBox).Dispose();
                textBoxValueArray.RemoveAt(0);

                (buttonsArray[i] as buttons).Dispose();
                buttonsArray.RemoveAt(0);         
            }

            // The collected controls are inserted back at the start of each list, in collected
            // order, and shown again.
            for (int i = 0; i < mybutton.Count; i++)
            {
                buttonsArray.Insert(i, mybutton[i]);
                (buttonsArray[i] as buttons).Show();

                textBoxDeviceArray.Insert(i, device[i]);
                (textBoxDeviceArray[i] as TextBox).Show();

                textBoxFieldArray.Insert(i, field[i]);
                (textBoxFieldArray[i] as TextBox).Show();

                textBoxValueArray.Insert(i, val[i]);
                (textBoxValueArray[i] as TextBox).Show();
            }

            Start();
        }

        //индекс устройства из ArrayList с устройствами, по имени устройства и имени переменной
        private int IndexOf(string deviceName, string fieldName)
        {
            foreach (var i in dragDropItems)
            {
                if (i is Device)
                {
                    if ((i as Device).Name == deviceName)
                    {
                        //если find Device, то в этом же Device ищем имя поля, т.к. оно нужно, как проверка
                        foreach (DeviceField j in (i as Device).Type.Fields)
                            if (j.Name == fieldName)
                                return dragDropItems.IndexOf(i);
                    }
                }
                else if (i is Variable)
                {
                    if ((i as Variable).Name == fieldName)
                        return dragDropItems.IndexOf(i);
                }
                else if (i is DelayTimer)
                {
                    if ((i as DelayTimer).Name == fieldName)
                        return dragDropItems.IndexOf(i);
                }
            }

            return -1;
        }

        #endregion
        
        #region Buttons control

        /// <summary>
        /// Signature of the row-button events; the argument is the buttons panel that was pressed.
        /// </summary>
        public delegate void BtnPress(Object Sender);
               
        /// <summary>
        /// mainBox is docked to the top with a fixed height, so each added buttons panel sets its
        /// height to the auto-scrolling panel's display rectangle plus 16. That lets this control's
        /// own AutoScroll reach every row.
        /// </summary>
        private void rightBox_Panel2_ControlAdded(object sender, ControlEventArgs e)
        {
            mainBox.Height = rightBox.Panel2.DisplayRectangle.Height + 16;
        }

        /// <summary>
        /// Keeps mainBox at least as tall as this control so the white columns fill the visible
        /// area when there are few rows.
        /// </summary>
        private void mainBox_Paint(object sender, PaintEventArgs e)
        {
            if (mainBox.Height < this.Height)
            {
                mainBox.Height = this.Height;
            }
        }

        /// <summary>
        /// Shrinks only while mainBox is taller than the control; if the new height comes out
        /// smaller, the next Paint raises it back to this.Height.
        /// </summary>
        private void rightBox_Panel2_ControlRemoved(object sender, ControlEventArgs e)
        {
            if ( mainBox.Height > this.Height)
            {
                mainBox.Height = rightBox.Panel2.DisplayRectangle.Height - 16;
            }
        }

        //запуск потока обновления данных дебаггера
        public void Start()
        {
            // Resumes a suspended thread, starts a thread that has never run, and otherwise leaves
            // a live thread alone.
            if (procces.ThreadState == ThreadState.Suspended)
            {
                procces.Resume();
            }
            else if (procces.ThreadState == ThreadState.Unstarted)
            {
                procces.Start();
            }
            // Mono reports an ended thread with combined flags ("Stopped, AbortRequested").
            else if (!procces.IsAlive)
            {
                // A Thread that has finished cannot be started again, so a fresh one is built on
                // the same DoWork.
                procces = new Thread(DoWork);
                procces.Start();
            }
        }

        //остановка потока обновления данных дебаггера
        public void Stop()
        {
            // The thread is aborted in any live state (it often waits in Invoke) and awaited, so
            // that the row lists are not touched by DoWork while they are being changed.
            if (procces.IsAlive)
            {
                procces.Abort();
                // Join blocks the caller, normally the UI thread, until DoWork has actually ended.
                procces.Join();
            }
        }

        #endregion

        #region Delegates

        //делегат обновления text полей
        public delegate void UpdateText(object target, string text);

        //делегат для обновления text в полях
        private void UpdateTextBox(object target, string text)
        {
            // Runs on the UI thread through Invoke; a target that is not a TextBox is left
            // unchanged.
            if (target is TextBox)
            {
                (target as TextBox).Text = text;
            }
        }

        #endregion

        #region EventHandlers

        //метод обновления полей debugViewer-а
        private void DoWork()
        {
            // The loop never returns on its own; it ends only through the Abort in Stop or
            // TerminateProccess. Passes follow each other with no pause, except the 100 ms wait
            // after a port error.
            while (true)
            {
                // Any thread state other than Running, such as a pending suspend or abort request,
                // skips the rest of the pass.
                if (Thread.CurrentThread.ThreadState != ThreadState.Running) continue;
                
                //если выскачила ошибка не инициализации порта, то инициализируем
                if (MainForm.Service.PLCDriver.ErrorMessage != null)
                    if (MainForm.Service.PLCDriver.ErrorMessage.Contains("PORT"))
                    {
                        // While the driver reports a port error, the rows are not read; the port
                        // is set again and the pass is retried after 100 ms.
                        MainForm.Service.PLCDriver.PortNum = portNum;
                        Thread.Sleep(100);
                        continue;
                    }

                    // The row count is read again on each iteration.
                    for (int i = 0; i < textBoxDeviceArray.Count; i++)
                    {
                        // The empty catch below drops any exception from one row and moves on to
                        // the next. A ThreadAbortException raised by Stop is thrown again by the
                        // runtime at the end of the catch, so it still ends the thread.
                        try
                        {
                            int findIndex = IndexOf((textBoxDeviceArray[i] as TextBox).Text,
                                                    (textBoxFieldArray[i] as TextBox).Text);
                            // A row with no matching source object ends this pass, and the rows
                            // after it wait for the next pass.
                            if (findIndex < 0) break;

                            // A row whose value box has the user's focus is not polled, so text
                            // being typed is not overwritten.
                            if (isFocus[i]) continue;

                            if (dragDropItems[findIndex] is Variable)
                            {
                                Variable variable = dragDropItems[findIndex] as Variable;

                                // Int variables are read with GetSpiderIntVar and Float ones with
                                // GetSpiderFltVar, both at variable.Address, and any other
                                // DataType leaves the row as it is. After the read, an
                                // ErrorMessage other than "ok" turns the box pink (255, 192, 192)
                                // and shows "Нет контроллера". Otherwise the box turns white and
                                // shows the number.
                                if (variable.DataType == VariableDataType.Int)
                                {
                                    double numericValue = MainForm.Service.PLCDriver.GetSpiderIntVar(variable.Address);
                                    //если был отлуп после запроса
                                    if (MainForm.Service.PLCDriver.ErrorMessage != "ok")
                                    {
                                        (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.FromArgb(255, 192, 192); });
                                        (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                (textBoxValueArray[i] as TextBox),
                                                                                "Нет контроллера");
                                    }
                                    else
                                    {
                                        (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.White; });
                                        (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                (textBoxValueArray[i] as TextBox),
                                                                                Convert.ToString(numericValue));
                                    }
                                }
                                else if (variable.DataType == VariableDataType.Float)
                                {
                                    double numericValue = MainForm.Service.PLCDriver.GetSpiderFltVar(variable.Address);
                                    //если был отлуп после запроса
                                    if (MainForm.Service.PLCDriver.ErrorMessage != "ok")
                                    {
                                        (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.FromArgb(255, 192, 192); });
                                        (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                (textBoxValueArray[i] as TextBox),
                                                                                "Нет контроллера");
                                    }
                                    else
                                    {
                                        (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.White; });
                                        (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                (textBoxValueArray[i] as TextBox),
                                                                                Convert.ToString(numericValue));
                                    }
                                }
                            }
                            else if (dragDropItems[findIndex] is DelayTimer)
                            {
                                // Timers are always read as integers, with the same pink or white
                                // status handling as variables.
                                DelayTimer timer = dragDropItems[findIndex] as DelayTimer;

                                double numericValue = MainForm.Service.PLCDriver.GetSpiderIntVar(timer.Address);
                                //если был отлуп после запроса
                                if (MainForm.Service.PLCDriver.ErrorMessage != "ok")
                                {
                                    (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.FromArgb(255, 192, 192); });
                                    (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                            (textBoxValueArray[i] as TextBox),
                                                                            "Нет контроллера");
                                }
                                else
                                {
                                    (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.White; });
                                    (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                            (textBoxValueArray[i] as TextBox),
                                                                            Convert.ToString(numericValue));
                                }
                            }
                            else if (dragDropItems[findIndex] is Device)
                            {
                                // Looks through the device's fields for the one named in this row
                                // and reads it with GetNodeVar, using the device's interface and
                                // address and the field's address.
                                Device selectedDevice = dragDropItems[findIndex] as Device;

                                //сравнение обьекта с device, лежащий в dragDropItems
                                foreach (DeviceField i_fields in selectedDevice.Type.Fields)
                                {
                                    if (((textBoxDeviceArray[i]) as TextBox).Text == selectedDevice.Name
                                          && ((textBoxFieldArray[i]) as TextBox).Text == i_fields.Name)
                                    {
                                        if (isFocus[i]) continue;

                                        // A raw result of -1 is never shown as a value. With
                                        // ErrorMessage not "ok" the box shows "Нет связи с
                                        // контроллером", and with "ok" it shows "Нет связи с
                                        // устройством". Any other result is scaled and shown.
                                        double numericValue = MainForm.Service.PLCDriver.GetNodeVar(
                                                                                        selectedDevice.InterFace,
                                                                                        selectedDevice.Address,
                                                                                        i_fields.Address);

                                        //если при запросе -1, но пришёл ответ какой-то, то ошибка связи в устройством
                                        if (numericValue == -1 && MainForm.Service.PLCDriver.ErrorMessage != "ok")
                                        {
                                            (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.FromArgb(255, 192, 192); });
                                            (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                    (textBoxValueArray[i] as TextBox),
                                                                                    "Нет связи с контроллером");
                                        }
                                        else if (numericValue == -1 && MainForm.Service.PLCDriver.ErrorMessage == "ok")
                                        {
                                            (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.FromArgb(255, 192, 192); });
                                            (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                    (textBoxValueArray[i] as TextBox),
                                                                                    "Нет связи с устройством");
                                        }
                                        else
                                        {
                                            (textBoxValueArray[i] as TextBox).Invoke((MethodInvoker)delegate { (textBoxValueArray[i] as TextBox).BackColor = Color.White; });

                                            // Linear scaling of the raw reading. Example: A = 0.1
                                            // and B = -40 turn a raw 650 into 0.1 * 650 - 40 = 25.
                                            double value = i_fields.A*numericValue + i_fields.B;

                                            (textBoxValueArray[i] as TextBox).Invoke(UpdateValueText,
                                                                                    (textBoxValueArray[i] as TextBox),
                                                                                    Convert.ToString(value));
                                        }
                                    }
                                }

                            }
                        }
                        catch
                        {
                        }
                    }                   
            }
        }

        /// <summary>
        /// Handles Leave on a value box by clearing its isFocus flag so polling takes the row back.
        /// Leaving writes nothing to the controller, and the next poll replaces whatever was typed.
        /// For a device row, the flag is cleared only when the row's field name is still among the
        /// device's fields.
        /// </summary>
        private void ChangeValue(object Sender, EventArgs e)
        {
            int findIndex = textBoxValueArray.IndexOf(Sender);
            int index = IndexOf((textBoxDeviceArray[findIndex] as TextBox).Text,
                                (textBoxFieldArray[findIndex] as TextBox).Text);

            if (dragDropItems[index] is Variable)
            {
                //если текст в value был изменён
                isFocus[findIndex] = false;
            }
            else if (dragDropItems[index] is DelayTimer)
            {
                //если текст в value был изменён
                isFocus[findIndex] = false;
            }
            else if (dragDropItems[index] is Device)
            {
                Device checkedDevice = dragDropItems[index] as Device;

                //сравнение обьекта с device, лежащий в dragDropItems
                foreach (DeviceField i_fields in checkedDevice.Type.Fields)
                {
                    if ((textBoxFieldArray[findIndex] as TextBox).Text == i_fields.Name)
                    {
                        //если текст в value был изменён
                        isFocus[findIndex] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles Enter on a value box: finds it by reference in textBoxValueArray and sets its
        /// isFocus flag, so DoWork skips the row while it is being edited.
        /// </summary>
        private void EnterFocusValueBox(object Sender, EventArgs e)
        {
            for (int i = 0; i < textBoxValueArray.Count; i++)
            {
                if ((textBoxValueArray[i] as TextBox) == Sender)
                {
                    isFocus[i] = true;
                }
            }

        }

        //функция обработки enter для измнения значения переменной или устройства
        private void PressEnterValueBox(object Sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                int findIndex = textBoxValueArray.IndexOf(Sender);
                int index = IndexOf((textBoxDeviceArray[findIndex] as TextBox).Text,
                                    (textBoxFieldArray[findIndex] as TextBox).Text);

                if (dragDropItems[index] is Variable)
                {
                    Variable variable = dragDropItems[index] as Variable;

                    if (variable.DataType == VariableDataType.Int)
                    {
                        try
                        {
                            MainForm.Service.PLCDriver.SetSpiderIntVar(variable.Address,
                                                Convert.ToInt32((textBoxValueArray[findIndex] as TextBox).Text));
                            //снимаем фокус после ключа поиска и подгружаем в поле введённое значение
                            isFocus[findIndex] = false;
                        }
                        catch
                        {
                            //запись пустоты в случае, когда попытались записать переменную не верного типа
                            (textBoxValueArray[findIndex] as TextBox).Text = "";
                            isFocus[findIndex] = false;
                        }
                    }
                    else if (variable.DataType == VariableDataType.Float)
                    {
                        try
                        {
                            MainForm.Service.PLCDriver.SetSpiderFltVar(variable.Address,
                                                Convert.ToDouble((textBoxValueArray[findIndex] as TextBox).Text));
                            //снимаем фокус после ключа поиска и подгружаем в поле введённое значение
                            isFocus[findIndex] = false;
                        }
                        catch
                        {
                            (textBoxValueArray[findIndex] as TextBox).Text = "";
                            isFocus[findIndex] = false;
                        }
                    }
                }
                else if (dragDropItems[index] is DelayTimer)
                {
                    DelayTimer timer = dragDropItems[index] as DelayTimer;

                    try
                    {
                        MainForm.Service.PLCDriver.SetSpiderIntVar(timer.Address,
                                            Convert.ToInt32((textBoxValueArray[findIndex] as TextBox).Text));
                        //снимаем фокус после ключа поиска и подгружаем в поле введённое значение
                        isFocus[findIndex] = false;
                    }
                    catch
                    {
                        (textBoxValueArray[findIndex] as TextBox).Text = "";
                        isFocus[findIndex] = false;
                    }
                }
                else if (dragDropItems[index] is Device)
                {
                    Device checkedDevice = dragDropItems[index] as Device;

                    //сравнение обьекта с device, лежащий в dragDropItems
                    foreach (DeviceField i_fields in checkedDevice.Type.Fields)
                    {
                        if ((textBoxFieldArray[findIndex] as TextBox).Text == i_fields.Name)
                        {
                            // Example: A = 0.1, B = -40 and typed "25" give (25 + 40) / 0.1 = 650,
                            // which is sent as the raw value. Convert.ToInt32 rounds half-way
                            // values to the even neighbour. With A equal to 0, the division gives
                            // infinity or NaN, Convert.ToInt32 throws and the box is emptied.
                            try
                            {
                                // Device values are written as Int32 raw values, with the A and B
                                // scaling used for display undone. If the text does not convert,
                                // the box is emptied and the next poll fills it again.
                                MainForm.Service.PLCDriver.SetNodeVar(
                                                    checkedDevice.InterFace,
                                                    checkedDevice.Address,
                                                    i_fields.Address,
                                                    Convert.ToInt32((Convert.ToDouble((textBoxValueArray[findIndex] as TextBox).Text) - i_fields.B) / i_fields.A));
                            }
                            catch
                            {
                                (textBoxValueArray[findIndex] as TextBox).Text = "";
                            }
                            //снимаем фокус после ключа поиска и подгружаем в поле введённое значение
                            isFocus[findIndex] = false;
                        }
                    }
                }

                // Calling EnterFocusValueBox here sets isFocus back to true for this row, so
                // polling keeps skipping it until the box loses focus and ChangeValue clears the
                // flag.
                EnterFocusValueBox(Sender, e);
            }
        }

        #endregion

        #region buttons

        /// <summary>
        /// Row panel, 20 pixels high, that holds a 20 by 20 delete button docked left. Each click
        /// raises an event with the panel itself as sender, so the viewer can find the row by its
        /// position in buttonsArray.
        /// </summary>
        public class buttons: Panel
        {
            Button upBtn;
            Button downBtn;
            Button delBtn;

            public event BtnPress deleteEvent;
            public event BtnPress upMoveEvent;
            public event BtnPress downMoveEvent;

            public buttons()
            {
                AutoSize = false;
                // Keeps the default width and fixes the height at 20 pixels.
                Size = new Size(this.Size.Width, 20);

                delBtn = new Button();
                delBtn.Parent = this;
                delBtn.AutoSize = false;
                delBtn.Size = new Size(20, 20);
                delBtn.Dock = DockStyle.Left;
                delBtn.Click += new EventHandler(delBtn_Click);
                // The delete icon comes from the project resources under the name "remove".
                delBtn.Image = Properties.Resources.remove;
            }

            private void upBtn_Click(object sender, EventArgs e)
            {
                // Passes the panel, not the clicked button, so the handler can look it up in
                // buttonsArray.
                upMoveEvent(this);
            }

            private void downBtn_Click(object sender, EventArgs e)
            {
                downMoveEvent(this);
            }

            private void delBtn_Click(object sender, EventArgs e)
            {
                deleteEvent(this);
            }

            /// <summary>
            /// Declared with new rather than override, so it runs only when called through a
            /// buttons-typed reference, as DeleteRow does after "as buttons". It disposes the
            /// delete button and then the panel.
            /// </summary>
            public new void Dispose()
            {
                delBtn.Dispose();
                base.Dispose();
            }
        }

        #endregion buttons
    }
}
