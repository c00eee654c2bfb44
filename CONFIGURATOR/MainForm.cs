/*
 * The main configurator window edits a database of objects (devices, SMS messages, variables, IR
 * commands, delay timers, keys) and of scripts built from if/then/else operators, and reaches the
 * controller through the static Service and its PLCDriver. The constructor sets menu and status
 * texts from program.AppLanguage, creates Service, gives it the password and port, starts the
 * UpdateStatusProcess worker, and builds a Scintilla editor and a debug viewer. MainForm_Load then
 * creates the static DataBase, loads device types from TypesLibrary.xml into
 * Service.DeviceTypeArray, and shows the controller state. Each add-object handler opens a modal
 * dialog and, on OK, rebuilds the object list, the script list and the selected script's operator
 * lists, in that order. Closing asks for confirmation, and only a confirmed exit stops the debug
 * viewer and closes the driver.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using DataLib;
using ScintillaNet;


namespace CONFIGURATOR
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static and assigned only in MainForm_Load; updateItems, updateScripts and
        /// updateScriptItems all enumerate or query it, so none of them may run before the load
        /// handler has run.
        /// </summary>
        public static DataBase DataBase;
        /// <summary>
        /// Static and created in the constructor; it holds the PLCDriver used for state queries,
        /// closing and password prompts, the port number, and the device-type list filled from
        /// TypesLibrary.xml.
        /// </summary>
        public static Service Service;
        /// <summary>
        /// Created in the constructor and docked into debugPanel; mainForm_FormClosing calls
        /// TerminateProccess on it before the driver is closed.
        /// </summary>
        private debugViewer debugView;
        /// <summary>
        /// Backing field for propIniLexer; SetLanguage sets it true only while the ini lexer is in
        /// use.
        /// </summary>
        private bool _iniLexer;
        /// <summary>
        /// Static editor instance built in code in the constructor rather than by the designer;
        /// SetLanguage uses it, so it must be created before SetLanguage is called.
        /// </summary>
        public static Scintilla SourceControl;
        /// <summary>
        /// The four status texts are filled by language in the constructor; publicateStateStatus
        /// shows msg1 for state 0, msg2 for 1, msg3 for 2 and msg4 for any other value. If
        /// AppLanguage is neither 'r' nor 'e', all four stay null.
        /// </summary>
        public string msg1_StateStatusBox;
        public string msg2_StateStatusBox;
        public string msg3_StateStatusBox;
        public string msg4_StateStatusBox;
        private TabControl tabControl;
        private TabPage tabIfThenElse;
        private TabPage tabDebug;
        private StatusStrip statusStrip1;
        private SplitContainer splitContainer1;
        private ContextMenuStrip cmEditDel;
        private ToolStripMenuItem удалитьToolStripMenuItem;
        private ToolStripMenuItem редактироватьToolStripMenuItem;
        private OpenFileDialog openFileDialogLd2;
        private SaveFileDialog saveFileDialogLd2;
        private System.Windows.Forms.Timer freqTimer;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnStart;
        private Button btnMake;
        private Button btnStop;
        private ToolStripMenuItem устройствоToolStripMenuItem2;
        private ToolStripMenuItem sMSсообщениеToolStripMenuItem1;
        private ToolStripMenuItem иКколмандуToolStripMenuItem;
        private ListView MainListView;
        private ToolStripMenuItem переменнуюToolStripMenuItem1;
        private SplitContainer splitContainer2;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupScript;
        private ListView ScriptListBox;
        private TableLayoutPanel tableLayoutPanel5;
        private GroupBox groupIf;
        private GroupBox groupThen;
        private GroupBox groupElse;
        private TableLayoutPanel tableLayoutPanel6;
        private ToolStripButton btnRemoveScript;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ListBox IfListBox;
        private ListBox ThenListBox;
        private ListBox ElseListBox;
        private ToolStripMenuItem изменитьИмяToolStripMenuItem;
        private MenuStrip MainMenu;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItemService;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItemView;
        private ToolStripMenuItem маленькиеИконкиToolStripMenuItem;
        private ToolStripMenuItem крупныеИконкиToolStripMenuItem;
        private ToolStripMenuItem списокToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemHelp;
        private ToolStripMenuItem toolStripMenuItemHelpAbout;
        private ToolStrip toolStrip2;
        private ToolStripButton btnAddScript;
        private ToolStripButton toolStripButtonDel;
        private ImageList imageList1;
        private ContextMenuStrip cmScriptIF;
        private ToolStripMenuItem редактироватьToolStripMenuItem1;
        private ToolStripMenuItem удалитьToolStripMenuItem1;
        private ContextMenuStrip cmScriptThen;
        private ToolStripMenuItem добавитьДействиеToolStripMenuItem;
        private ToolStripMenuItem редактироватьToolStripMenuItem2;
        private ToolStripMenuItem удалитьToolStripMenuItem2;
        private ToolStripMenuItem доюавитьОператорToolStripMenuItem;
        private ContextMenuStrip cmScriptElse;
        private ToolStripMenuItem добавитьДействиеToolStripMenuItem1;
        private ToolStripMenuItem редактироватьToolStripMenuItem3;
        private ToolStripMenuItem удалитьToolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemScript;
        private ToolStripMenuItem новыйСценарийToolStripMenuItem;
        private ToolStripMenuItem ДобавитьToolStripMenuItem;
        private ToolStripMenuItem условиеToolStripMenuItem1;
        private ToolStripMenuItem прямоеДействиеToolStripMenuItem;
        private ToolStripMenuItem обратноеДействиеToolStripMenuItem;
        private ToolStripMenuItem изменитьИмяToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripStatusLabel StateStatusBox;
        private ContextMenuStrip cmScripts;
        private ToolStripMenuItem новыйСценарийToolStripMenuItem1;
        private ToolStripMenuItem удалитьToolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem поднятьToolStripMenuItem;
        private ToolStripMenuItem опуститьToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem поднятьToolStripMenuItem1;
        private ToolStripMenuItem опуститьToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem поднятьToolStripMenuItem2;
        private ToolStripMenuItem опуститьToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem поднятьToolStripMenuItem3;
        private ToolStripMenuItem опуститьToolStripMenuItem3;
        private ColorDialog colorDialog1;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton toolStripButtonUp;
        private ToolStripButton toolStripButtonDown;
        private ToolStripMenuItem отключитьToolStripMenuItem;
        private ToolStripMenuItem таймерToolStripMenuItem;
        private ToolStripMenuItem таймерToolStripMenuItem1;
        private ToolStripMenuItem отключитьToolStripMenuItem1;
        private ToolStripMenuItem отключитьToolStripMenuItem2;
        private ToolStripMenuItem отключитьToolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItemTest;
        private ToolStripMenuItem nodeListToolStripMenuItem;
        private SaveFileDialog saveNodeListDlg;
        private ToolStripMenuItem toolStripMenuItemController;
        private ToolStripMenuItem toolStripMenuItemConfiguringPLC;
        private ToolStripMenuItem toolStripMenuItemRebootPLC;
        private ImageList playPauseIconList;
        private ToolStripMenuItem редактироватьТипToolStripMenuItem;
        private Panel debugPanel;
        private TextBox CommentBox;
        private ToolStripMenuItem logicToolStripMenuItem;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton toolScriptName;
        private ToolStripMenuItem изменитьИмяToolStripMenuItem1;
        private ToolStripDropDownButton toolAddOperator;
        private ToolStripMenuItem условиеToolStripMenuItem;
        private ToolStripMenuItem действиепрямоеToolStripMenuItem;
        private ToolStripMenuItem действиеобратноеToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem newTabToolStripMenuItem;
        private ToolStripMenuItem ключToolStripMenuItem;
        private ToolStripMenuItem ключIButtonToolStripMenuItem;
        private ToolStripMenuItem копироватьToolStripMenuItem;
        private ToolStripMenuItem логфайлToolStripMenuItem;
        private ToolStripMenuItem посмотретьToolStripMenuItem;
        private ToolStripMenuItem очиститьToolStripMenuItem;
        private ToolStripMenuItem xmlToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemRebootPLCLight;
        private ToolStripMenuItem toolStripMenuItemRebootPLCFull;
        /// <summary>
        /// Started once in the constructor with RunWorkerAsync, after Service already holds the
        /// password and port; calling RunWorkerAsync again while the worker is busy would throw
        /// InvalidOperationException.
        /// </summary>
        private BackgroundWorker UpdateStatusProcess;
        private ToolStripMenuItem readEthConfigToolStripMenuItem;
        private TabPage tabPage1;
        private ToolStripMenuItem новыйToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemInformationPLC;
        private SplitContainer splitContainerCpp;
        private RichTextBox Rtlogccp;
        private ToolStripMenuItem toolStripMenuItemConfiguration;
        private ToolStripMenuItem toolStripMenuItemWriteToPLC;
        private ToolStripMenuItem toolStripMenuItemStartPausePLC;
        private ToolStripMenuItem toolStripMenuItemStopPLC;
        private ToolStripMenuItem toolStripMenuItemReadFromPLC;
        private ToolStripMenuItem toolStripMenuItemFirmware;
        private ToolStripMenuItem toolStripMenuItemFirmwareToPLC;
        private ToolStripMenuItem toolStripMenuItemFirmwareFromPLC;
        private OpenFileDialog openFileDialogFirmware;
        private ToolStripMenuItem firmwaretestToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemDateTime;
        private ToolStripMenuItem toolStripMenuItemSetDateTime;
        private ToolStripMenuItem toolStripMenuItemGetDateTime;
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Public copy of program.AppVersion, taken when the form is constructed.
        /// </summary>
        public string _ConfiProgramVer = program.AppVersion;
        /// <summary>
        /// Initial window title; the constructor rebuilds it for the chosen language and then
        /// copies it into the form's Text.
        /// </summary>
        private string _ConfiProgramName = "Belrovex Конфигуратор " + program.AppVersion;

        /// <summary>
        /// Passed to the driver as its ChangePassword delegate in the constructor. It shows
        /// AccessForm modally until the user confirms with OK, then returns the password bytes that
        /// the dialog collected. On Cancel it closes this main form and returns a one-element array
        /// instead of a password, so the caller never gets null.
        /// </summary>
        public byte[] ChangePassword()
        {
            AccessForm AccessForm = new AccessForm();
            // The condition is true while the result is not OK, so any result other than OK or
            // Cancel simply shows the dialog again.
            while ((AccessForm.ShowDialog() == DialogResult.OK) != true)
            {
                // Cancel is the only way out of the loop without a password.
                if (AccessForm.DialogResult == DialogResult.Cancel)
                {
                    // пользователь просто закрыл окно
                    this.Close();
                    return new byte[1];      // что бы программа не ругавалась
                }
            }
            return AccessForm.Password;
        }

        /// <summary>
        /// Plain wrapper over _iniLexer with no checks; SetLanguage is what keeps it in step with
        /// the editor's actual lexer.
        /// </summary>
        public bool propIniLexer
        {
            get 
            { 
                return _iniLexer;            
            }
            set
            {
                _iniLexer = value;                
            }        
        }


        /// <summary>
        /// Set the current document's language
        /// </summary>
        private void SetLanguage(string language)
        {
            // "ini" is matched without regard to case and bypasses the configuration manager
            // entirely; IniLexer.Init sets up the editor by its own means.
            if ("ini".Equals(language, StringComparison.OrdinalIgnoreCase))
            {
                propIniLexer = true;
                IniLexer.Init(SourceControl);
            }
            else
            {
                propIniLexer = false;
                // Every other name goes to Scintilla's configuration manager, which loads that
                // language's settings.
                SourceControl.ConfigurationManager.Language = language;
                // Only "cs", in any case, gets C++-style smart indentation. For example "CS" gets
                // CPP indent while "xml" gets none.
                if ("cs".Equals(language, StringComparison.OrdinalIgnoreCase))
                {
                    SourceControl.Indentation.SmartIndentType = SmartIndent.CPP;
                }
                else
                {
                    SourceControl.Indentation.SmartIndentType = SmartIndent.None;
                }
            }
        }




        /// <summary>
        /// Sets up the form in a fixed order. Designer controls come first, then the language
        /// texts, then the culture, then Service, the password, the port and the status worker, and
        /// last the editor and the debug viewer. The password and port are handed straight to
        /// Service and its driver.
        /// </summary>
        public MainForm(string versionOfSpider, int _portNum, byte[] Password)
        {
            // Must run first: the language blocks and every later step use controls created here,
            // such as the menu items, UpdateStatusProcess, splitContainerCpp and debugPanel.
            InitializeComponent();
            ////////////////////////////////////////////////////////
            /////////////          язык            /////////////////
            ////////////////////////////////////////////////////////
            if (program.AppLanguage == 'r')
            {
                this._ConfiProgramName = "Belrovex Конфигуратор " + program.AppVersion;
                toolStripMenuItemFile.Text = "&Файл";
                toolStripMenuItemView.Text = "&Вид";
                toolStripMenuItemService.Text = "&Сервис";
                toolStripMenuItemScript.Text = "С&ценарий";
                toolStripMenuItemController.Text = "&Контроллер";
                toolStripMenuItemConfiguration.Text = "Конфигурация";
                toolStripMenuItemWriteToPLC.Text = "Запись в контроллер";
                toolStripMenuItemStartPausePLC.Text = "Старт/Пауза";
                toolStripMenuItemStopPLC.Text = "Стоп";
                toolStripMenuItemReadFromPLC.Text = "Чтение из контроллера";
                toolStripMenuItemHelp.Text = "&Помощь";
                toolStripMenuItemTest.Text = "Тест";
                toolStripMenuItemConfiguringPLC.Text = "Настройка";
                toolStripMenuItemInformationPLC.Text = "Информация о ПЛК";
                toolStripMenuItemDateTime.Text = "Дата и время";
                toolStripMenuItemSetDateTime.Text = "Установить дату и время";
                toolStripMenuItemGetDateTime.Text = "Прочитать дату и время";
                toolStripMenuItemRebootPLC.Text = "Перезагрузка";
                toolStripMenuItemRebootPLCLight.Text = "Легкая";
                toolStripMenuItemRebootPLCFull.Text = "До заводского состояния";
                toolStripMenuItemHelpAbout.Text = "О программе";
                toolStripMenuItemFirmware.Text = "Прошивка";
                toolStripMenuItemFirmwareToPLC.Text = "Записать в контроллер";
                toolStripMenuItemFirmwareFromPLC.Text = "Прочитать из контроллера";

                // These texts are indexed by controller state in publicateStateStatus: stop,
                // start, pause, and not connected.
                msg1_StateStatusBox = "СТОП";
                msg2_StateStatusBox = "СТАРТ";
                msg3_StateStatusBox = "ПАУЗА";
                msg4_StateStatusBox = "КОНТРОЛЛЕР НЕ ПОДКЛЮЧЕН";
            
            }
            // Same menu items and messages as the 'r' block, with English text.
            if (program.AppLanguage == 'e')
            {
                this._ConfiProgramName = "Belrovex Configurator " + program.AppVersion;
                toolStripMenuItemFile.Text = "&File";
                toolStripMenuItemView.Text = "&View";
                toolStripMenuItemService.Text = "&Service";
                toolStripMenuItemScript.Text = "Sc&ript";
                toolStripMenuItemController.Text = "&Controller";
                toolStripMenuItemConfiguration.Text = "Configuration";
                toolStripMenuItemWriteToPLC.Text = "Write to PLC";
                toolStripMenuItemStartPausePLC.Text = "Start/Pause";
                toolStripMenuItemStopPLC.Text = "Stop";
                toolStripMenuItemReadFromPLC.Text = "Read from PLC";
                toolStripMenuItemHelp.Text = "&Help";
                toolStripMenuItemTest.Text = "Test";
                toolStripMenuItemConfiguringPLC.Text = "Configuring PLC";
                toolStripMenuItemInformationPLC.Text = "Information about PLC";
                toolStripMenuItemDateTime.Text = "Date and Time PLC";
                toolStripMenuItemSetDateTime.Text = "Set Date and Time PLC";
                toolStripMenuItemGetDateTime.Text = "Get Date and Time PLC";
                toolStripMenuItemRebootPLC.Text = "Reboot PLC";
                toolStripMenuItemRebootPLCLight.Text = "Light";
                toolStripMenuItemRebootPLCFull.Text = "To factory condition";
                toolStripMenuItemHelpAbout.Text = "About program";
                toolStripMenuItemFirmware.Text = "Firmware PLC";
                toolStripMenuItemFirmwareToPLC.Text = "Write Firmware to PLC";
                toolStripMenuItemFirmwareFromPLC.Text = "Read Firmware from PLC";

                msg1_StateStatusBox = "STOP";
                msg2_StateStatusBox = "START";
                msg3_StateStatusBox = "PAUSE";
                msg4_StateStatusBox = "CONTROLLER IS NOT CONNECTED";



            }
            ////////////////////   конец  ////////////////////
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);
            // Service is static and is created here, in the constructor. DataBase is created
            // later, in MainForm_Load. Code that runs between the two sees DataBase as null.
            Service = new DataLib.Service();
            // The password and port are stored on Service before the worker starts, so they are
            // already set when the background work begins.
            Service.PLCDriver.Password = Password;
             // Service.PortNum is copied on to PLCDriver.PortNum only later, in MainForm_Load.
             Service.PortNum = _portNum;
            // Lets the driver call ChangePassword to get a new password; a Cancel there closes
            // this form.
            Service.PLCDriver.ChangePasswordMethod = new spiderprotocol.PLC_SPIDER_API.ChangePassword(ChangePassword);
             UpdateStatusProcess.RunWorkerAsync();

            // Uses the title built by whichever language block ran; otherwise it is the field
            // initializer's value.
            this.Text = _ConfiProgramName;
            // This text is replaced by one of msg1..msg4 once publicateStateStatus runs in
            // MainForm_Load.
            StateStatusBox.Text = "Контроллер не обнаружен";
            versionOfSpider = "";

            // Parent and Dock Fill make the editor fill the first panel of splitContainerCpp.
            SourceControl            = new ScintillaNet.Scintilla();
            SourceControl.Parent             = splitContainerCpp.Panel1;
            SourceControl.Dock               = DockStyle.Fill;
            // Wrapped lines get their wrap marker drawn at the line end.
            SourceControl.LineWrap.VisualFlags = ScintillaNet.WrapVisualFlag.End;
            // Clicking in margin 1 toggles marker 0 on that line.
            SourceControl.Margins.Margin1.AutoToggleMarkerNumber = 0;
            SourceControl.Margins.Margin1.IsClickable = true;
            // Margin 2 is made 16 pixels wide and margin 0 is made 35 pixels wide.
            SourceControl.Margins.Margin2.Width = 16;
      
            // графика
           SourceControl.Margins.Margin0.Width = 35;
            // Both scroll bars are shown, and EndAtLastLine stops vertical scrolling past the last
            // line.
            SourceControl.Scrolling.ScrollBars = ScrollBars.Both;
            SourceControl.Scrolling.EndAtLastLine = true;
            SourceControl.Scrolling.ScrollToCaret();
            // Starts the editor as "cs", which clears propIniLexer and turns on CPP smart
            // indentation.
            SetLanguage("cs");
            SetTextPrototype();



            // The debug viewer fills debugPanel; it is kept in debugView so FormClosing can
            // terminate it.
            debugView = new debugViewer();
              debugView.Dock = DockStyle.Fill;
            debugView.Parent = debugPanel;


        }

        /// <summary>
        /// обновить список объектов
        /// на вкладке устройства, sms, переменные и т.д.
        /// </summary>
        private void updateItems()
        {
            // Rebuilds the list from scratch on every call. Each object type maps to an image
            // index and a group index: Device 3/0, SMS 1/4, Variable 4/1, IRCommand 2/3,
            // DelayTimer 5/2, Key 6/5. MainListView therefore needs at least six groups. Objects
            // of any other type, such as Script, are not listed.
            MainListView.Items.Clear();
            ListViewItem item;
            foreach (BaseObject obj in DataBase)
            {
                if (obj is Device)
                {
                    item = new ListViewItem(obj.Name, 3, MainListView.Groups[0]);
                    // The device tooltip shows the name of its device type.
                    item.ToolTipText = (obj as Device).Type.Name;
                    MainListView.Items.Add(item);
                }
                if (obj is SMS)
                {
                    item = new ListViewItem(obj.Name, 1, MainListView.Groups[4]);
                    // The SMS tooltip shows the phone number after a "тел: " prefix.
                    item.ToolTipText = "тел: " + (obj as SMS).PhoneNumber;
                    MainListView.Items.Add(item);
                }

                if (obj is Variable)
                {
                    item = new ListViewItem(obj.Name, 4, MainListView.Groups[1]);
                   // The variable tooltip shows the type name and, on a second line, the slot
                   // address.
                   item.ToolTipText = (obj as Variable).GetTypeName() + "\nслот: " + Convert.ToString((obj as Variable).SlotAddress);
                    MainListView.Items.Add(item);
                }


                if (obj is IRCommand)
                {
                    item = new ListViewItem(obj.Name, 2, MainListView.Groups[3]);
                    item.ToolTipText = "Устройство: " + (obj as IRCommand).DeviceName;
                    MainListView.Items.Add(item);
                }

                if (obj is DelayTimer)
                {
                    item = new ListViewItem(obj.Name, 5, MainListView.Groups[2]);
                    // The timer tooltip shows only its slot address; keys, below, get no tooltip.
                    item.ToolTipText = "слот: " + Convert.ToString((obj as DelayTimer).SlotAddress);
                    MainListView.Items.Add(item);
                }

                if (obj is Key)
                {
                    item = new ListViewItem(obj.Name, 6, MainListView.Groups[5]);
                    MainListView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// обновить список сценариев
        /// </summary>
        private void updateScripts()
        {
            // Only the first selected index is remembered. It is restored by position, not by
            // name, after the list is rebuilt.
            int OldSelectedScriptIndex = 0;
            int count = 0;
            count = ScriptListBox.SelectedIndices.Count;
            if (count != 0)
            {
                OldSelectedScriptIndex = ScriptListBox.SelectedIndices[0];
            }

            ScriptListBox.Items.Clear();
            ListViewItem item;
            foreach (BaseObject obj in DataBase)
            {
                if (obj is Script)
                {
                    // Enabled scripts use the constructor without an image index; disabled ones
                    // get image 7, so they stand out in the list.
                    if ((obj as Script).Enabled)
                    {
                        item = new ListViewItem(obj.Name);
                        ScriptListBox.Items.Add(item);
                    }
                    else
                    {
                        item = new ListViewItem(obj.Name, 7);
                        ScriptListBox.Items.Add(item);
                    }
                }
            }

            // делаем активным тот скрипт который был активен
            if (count > 0)
            {
                if (OldSelectedScriptIndex >= ScriptListBox.Items.Count) OldSelectedScriptIndex = ScriptListBox.Items.Count - 1;
                if (OldSelectedScriptIndex > -1)
                    ScriptListBox.Items[OldSelectedScriptIndex].Selected = true;
            }
        }

        /// <summary>
        /// обновить инфу о сценариях
        /// </summary>
        private void updateScriptItems()
        {
            // The three lists are cleared first, so they stay empty when no script is selected.
            this.IfListBox.Items.Clear();
            this.ThenListBox.Items.Clear();
            this.ElseListBox.Items.Clear();
            if (ScriptListBox.SelectedIndices.Count == 0)
            {
                return;
            }
            int i = 0;

            // The script is looked up by the selected item's text, so that text must match the
            // name of a Script in DataBase. Each condition is shown through
            // Operator.GetString(DataBase).
            for (i = 0; i < (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Count; i++)
            {
                // A conjunction joins conditions with " И" and any other logic type joins them
                // with " ИЛИ", appended to every condition except the last. For example,
                // conditions A, B and C under Conjunction show as "A И", "B И", "C".
                if ((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).LogicType == LogicType.Conjunction)
                {
                    if (i + 1 == (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Count)
                        IfListBox.Items.Add(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[i] as Operator).GetString(DataBase));
                    else
                        IfListBox.Items.Add(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[i] as Operator).GetString(DataBase) + " И");
                }
                else
                {
                    if (i + 1 == (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray.Count)
                        IfListBox.Items.Add(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[i] as Operator).GetString(DataBase));
                    else
                        IfListBox.Items.Add(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).ifArray[i] as Operator).GetString(DataBase) + " ИЛИ");
                }
            }

            // Then-operators are listed in their array order, with no joining word.
            for (i = 0; i < (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray.Count; i++)
            {
                ThenListBox.Items.Add(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).thenArray[i] as Operator).GetString(DataBase));
            }


            // Else-operators are listed the same way.
            for (i = 0; i < (DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray.Count; i++)
            {
                ElseListBox.Items.Add(((DataBase.GetObjectByName(ScriptListBox.SelectedItems[0].Text) as Script).elseArray[i] as Operator).GetString(DataBase));
            }
        }

        /// <summary>
        /// Maps the driver's state code to the status text and the buttons. Stop enables Start and
        /// Make and disables Stop. Start and Pause enable Start and Stop and disable Make, so Make
        /// is available only when stopped. Start uses image 0 and the other two states use image 1.
        /// </summary>
        private void publicateStateStatus()
        {
            switch (Service.PLCDriver.GetState())
            {
                case 0:
                    StateStatusBox.Text = msg1_StateStatusBox; // "СТОП";
                    btnStart.Enabled = true;
                    btnStart.ImageIndex = 1;
                    btnStop.Enabled = false;
                    btnMake.Enabled = true;
                    break;
                case 1:
                    StateStatusBox.Text = msg2_StateStatusBox; // "СТАРТ";
                    btnStart.Enabled = true;
                    btnStart.ImageIndex = 0;
                    btnStop.Enabled = true;
                    btnMake.Enabled = false;
                    break;

                case 2:
                    StateStatusBox.Text = msg3_StateStatusBox; // "ПАУЗА";
                    btnStart.Enabled = true;
                    btnStart.ImageIndex = 1;
                    btnStop.Enabled = true;
                    btnMake.Enabled = false;
                    break;

                // For an unknown or disconnected state only the text changes; the buttons keep
                // whatever state they had before.
                default: StateStatusBox.Text = msg4_StateStatusBox; // "КОНТРОЛЛЕР НЕ ПОДКЛЮЧЕН"; 
                    break;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

            // DataBase is created here, before anything in this handler or the list-refresh
            // methods reads it.
            MainForm.DataBase = new DataBase();

            XmlTextReader reader = null;
            try
            {
                // The relative file name is resolved against the process's current working
                // directory.
                reader = new XmlTextReader("TypesLibrary.xml");
                // A null XmlResolver stops the reader from fetching external resources such as
                // DTDs.
                reader.XmlResolver = null;
                // DeviceType is passed as an extra type so the ArrayList elements deserialize as
                // DeviceType objects.
                XmlSerializer serializer = new XmlSerializer(typeof(ArrayList), new Type[] { typeof(DeviceType) });
                Service.DeviceTypeArray = (ArrayList)serializer.Deserialize(reader);
                reader.Close();
            }
            catch
            {
                // Any failure closes the reader, shows a message and returns early. The driver's
                // port is then never set and the status is never refreshed, so the status bar
                // keeps the constructor's text.
                if (reader != null)
                    reader.Close();
                MessageBox.Show("Не удалось открыть файл библиотеки типов устройств.", "Ошибка",
                  MessageBoxButtons.OK,
                 MessageBoxIcon.Exclamation);
                return;
            }


            // посылаем команду - что бы считать инфу от контроллера
            Service.PLCDriver.PortNum = Service.PortNum;
            // The status is shown before UpdateSpiderInfo is called.
            publicateStateStatus();
            Service.UpdateSpiderInfo();
            
           
        }

       

        /// <summary>
        /// A modal confirmation decides the outcome. On OK the debug viewer is stopped before the
        /// driver is closed. Any other result sets e.Cancel and the form stays open.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form frmDialog = new frmDialogExit();     //сами создаем наше диалоговое окно (как бы места для кнопок)

            if (frmDialog.ShowDialog() == DialogResult.OK)
            {
                debugView.TerminateProccess();
                Service.PLCDriver.Close();
                // закрываем драйвер            
            }
            else
            {
                e.Cancel = true;
            }
            // A form shown with ShowDialog is not disposed automatically, so it is disposed here
            // on both paths.
            frmDialog.Dispose();
            
        }

        /// <summary>
        /// обработчик добавления устройства
        /// </summary>
        
        private void устройтсвоToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On OK the three views are rebuilt in a fixed order. updateScriptItems reads the
            // selection that updateScripts has just restored, so swapping those two calls would
            // show operators for a stale selection. The dialog is disposed whatever the result.
            AddDeviceForm AddDeviceForm = new AddDeviceForm();
            if (AddDeviceForm.ShowDialog() == DialogResult.OK)
            {
                updateItems();
                updateScripts();
                updateScriptItems();
            }
            AddDeviceForm.Dispose();
        }

        private void sMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for an SMS: refresh all three views on OK, then dispose the dialog.
            addSmsForm addSmsForm = new addSmsForm();
            if (addSmsForm.ShowDialog() == DialogResult.OK)
            {
                updateItems();
                updateScripts();
                updateScriptItems();
            }
            addSmsForm.Dispose();
        }

        private void таймерToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for a delay timer.
            addTimerForm addTimerForm = new addTimerForm();
            if (addTimerForm.ShowDialog() == DialogResult.OK)
            {
                updateItems();
                updateScripts();
                updateScriptItems();
            }
            addTimerForm.Dispose();          //выполняет очищении
        }

        private void иККомандуToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same pattern for an IR command.
            addIrCmdForm addIrCmdForm = new addIrCmdForm();
            if (addIrCmdForm.ShowDialog() == DialogResult.OK)
            {
                updateItems();
                updateScripts();
                updateScriptItems();
            }
            addIrCmdForm.Dispose();
        }

        private void переменнуюToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for a variable.
            addVarForm addVarForm = new addVarForm();
            if (addVarForm.ShowDialog() == DialogResult.OK)
            {
                updateItems();
                updateScripts();
                updateScriptItems();
            }
            addVarForm.Dispose();
        }


        private void ключToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for a key.
            addKeyForm addKeyForm = new addKeyForm();
            if (addKeyForm.ShowDialog() == DialogResult.OK)
            {
                updateItems();
                updateScripts();
                updateScriptItems();
            }
            addKeyForm.Dispose();
        }

        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through the normal close path, so FormClosing is raised just as when the window
            // is closed.
            Close();
        }
    }
}
