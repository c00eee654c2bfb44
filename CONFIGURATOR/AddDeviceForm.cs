/*
 * Adds a new device to MainForm.DataBase or edits deviceToShow, from values picked by hand or by
 * auto detection through MainForm.Service.PLCDriver. The caller sets newDeviceForm, and
 * deviceToShow when editing, before the form loads. AddDeviceForm_Load fills the address and type
 * lists from the database and DeviceTypeArray. buttonOkClick checks the name, then either writes
 * the device at once or starts the worker DoWork with DevAddress and DevInterFace. DoWork polls
 * the driver until a device answers, then closes the dialog through Invoke. DelayTimer and the
 * cancel paths end the search by aborting that worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using LanguageLib;
using DataLib;

namespace CONFIGURATOR
{
/// <summary>
/// Summary description for AddDeviceForm.
/// </summary>
public class AddDeviceForm : Form
{
	private System.Windows.Forms.Button BtnCancel2;
	private System.Windows.Forms.ProgressBar progressBar1;
	private System.Windows.Forms.Timer DelayTimer;
	private Panel panel1;
	private Label lbTitle;
	private PictureBox pictureBox1;
	private GroupBox groupBox2;
	private Label lbMsgPressServicePin;
	private Label lbAddress;
	private ComboBox AddressBox;
	private Button BtnCancel;
	private Button BtnOk;
	private TextBox NameBox;
	private Label lbName;
	private Label lbType;
	private ComboBox TypesBox;
	private Label lbInterface;
	private ComboBox InterfaceBox;
	private Label lbDeviceDescription;
	private TextBox CommentBox;
	/// <summary>
	/// Set by NameBox_TextChanged when the typed name already belongs to another object in the
	/// database; buttonOkClick refuses the name while it is true.
	/// </summary>
	private bool dublicateName;
	/// <summary>
	/// Runs DoWork during auto detection; buttonCancelClick, timer1_Tick and DoWork itself end it
	/// with Abort.
	/// </summary>
	private Thread procces;
	/// <summary>
	/// Chosen in buttonOkClick before the worker starts; DoWork passes this and DevInterFace to
	/// SetDeviceAddress and writes both into the device it records.
	/// </summary>
	private int DevAddress;
	private int DevInterFace;
	/// <summary>
	/// Must be set when newDeviceForm is false, since Load, buttonOkClick, DoWork and
	/// NameBox_TextChanged then read it.
	/// </summary>
	public Device deviceToShow;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			
		}
	
		#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.BtnCancel2 = new System.Windows.Forms.Button();
		this.progressBar1 = new System.Windows.Forms.ProgressBar();
		this.DelayTimer = new System.Windows.Forms.Timer(this.components);
		this.panel1 = new System.Windows.Forms.Panel();
		this.lbTitle = new System.Windows.Forms.Label();
		this.pictureBox1 = new System.Windows.Forms.PictureBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.lbMsgPressServicePin = new System.Windows.Forms.Label();
		this.lbAddress = new System.Windows.Forms.Label();
		this.AddressBox = new System.Windows.Forms.ComboBox();
		this.BtnCancel = new System.Windows.Forms.Button();
		this.BtnOk = new System.Windows.Forms.Button();
		this.NameBox = new System.Windows.Forms.TextBox();
		this.lbName = new System.Windows.Forms.Label();
		this.lbType = new System.Windows.Forms.Label();
		this.TypesBox = new System.Windows.Forms.ComboBox();
		this.lbInterface = new System.Windows.Forms.Label();
		this.InterfaceBox = new System.Windows.Forms.ComboBox();
		this.lbDeviceDescription = new System.Windows.Forms.Label();
		this.CommentBox = new System.Windows.Forms.TextBox();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		this.groupBox2.SuspendLayout();
		this.SuspendLayout();
		// 
		// BtnCancel2
		// 
		this.BtnCancel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.BtnCancel2.Location = new System.Drawing.Point(119, 90);
		this.BtnCancel2.Name = "BtnCancel2";
		this.BtnCancel2.Size = new System.Drawing.Size(75, 23);
		this.BtnCancel2.TabIndex = 0;
		this.BtnCancel2.Text = "Отмена";
		this.BtnCancel2.UseVisualStyleBackColor = true;
		this.BtnCancel2.Click += new System.EventHandler(this.buttonCancelClick);
		// 
		// progressBar1
		// 
		this.progressBar1.Location = new System.Drawing.Point(12, 52);
		this.progressBar1.MarqueeAnimationSpeed = 30;
		this.progressBar1.Maximum = 1000;
		this.progressBar1.Name = "progressBar1";
		this.progressBar1.Size = new System.Drawing.Size(306, 23);
		this.progressBar1.Step = 100;
		this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
		this.progressBar1.TabIndex = 1;
		// 
		// DelayTimer
		// 
		this.DelayTimer.Interval = 300000;
		this.DelayTimer.Tick += new System.EventHandler(this.timer1_Tick);
		// 
		// panel1
		// 
		this.panel1.BackColor = System.Drawing.Color.White;
		this.panel1.BackgroundImage = global::CONFIGURATOR.Properties.Resources.superblueback21;
		this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel1.Controls.Add(this.lbTitle);
		this.panel1.Controls.Add(this.pictureBox1);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel1.Location = new System.Drawing.Point(0, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(330, 63);
		this.panel1.TabIndex = 10;
		// 
		// lbTitle
		// 
		this.lbTitle.AutoSize = true;
		this.lbTitle.BackColor = System.Drawing.Color.Transparent;
		this.lbTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.lbTitle.ForeColor = System.Drawing.Color.White;
		this.lbTitle.Location = new System.Drawing.Point(12, 20);
		this.lbTitle.Name = "lbTitle";
		this.lbTitle.Size = new System.Drawing.Size(97, 18);
		this.lbTitle.TabIndex = 9;
		this.lbTitle.Text = "Устройство";
		// 
		// pictureBox1
		// 
		this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
		this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
		this.pictureBox1.Image = global::CONFIGURATOR.Properties.Resources.kcmpci1;
		this.pictureBox1.Location = new System.Drawing.Point(270, 0);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Padding = new System.Windows.Forms.Padding(5);
		this.pictureBox1.Size = new System.Drawing.Size(58, 61);
		this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.pictureBox1.TabIndex = 8;
		this.pictureBox1.TabStop = false;
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.lbMsgPressServicePin);
		this.groupBox2.Controls.Add(this.progressBar1);
		this.groupBox2.Controls.Add(this.BtnCancel2);
		this.groupBox2.Location = new System.Drawing.Point(0, 343);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(329, 122);
		this.groupBox2.TabIndex = 11;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Поиск...";
		// 
		// lbMsgPressServicePin
		// 
		this.lbMsgPressServicePin.AutoSize = true;
		this.lbMsgPressServicePin.Location = new System.Drawing.Point(13, 27);
		this.lbMsgPressServicePin.Name = "lbMsgPressServicePin";
		this.lbMsgPressServicePin.Size = new System.Drawing.Size(234, 13);
		this.lbMsgPressServicePin.TabIndex = 2;
		this.lbMsgPressServicePin.Text = "Нажмите сервисную кнопку на устройстве...";
		// 
		// lbAddress
		// 
		this.lbAddress.AutoSize = true;
		this.lbAddress.Location = new System.Drawing.Point(13, 144);
		this.lbAddress.Name = "lbAddress";
		this.lbAddress.Size = new System.Drawing.Size(98, 13);
		this.lbAddress.TabIndex = 17;
		this.lbAddress.Text = "Адрес устройства";
		// 
		// AddressBox
		// 
		this.AddressBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.AddressBox.FormattingEnabled = true;
		this.AddressBox.Location = new System.Drawing.Point(160, 141);
		this.AddressBox.Name = "AddressBox";
		this.AddressBox.Size = new System.Drawing.Size(158, 21);
		this.AddressBox.TabIndex = 16;
		this.AddressBox.SelectedIndexChanged += new System.EventHandler(this.addressBox_SelectedIndexChanged);
		// 
		// BtnCancel
		// 
		this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.BtnCancel.Location = new System.Drawing.Point(243, 300);
		this.BtnCancel.Name = "BtnCancel";
		this.BtnCancel.Size = new System.Drawing.Size(75, 23);
		this.BtnCancel.TabIndex = 15;
		this.BtnCancel.Text = "Отмена";
		this.BtnCancel.UseVisualStyleBackColor = true;
		// 
		// BtnOk
		// 
		this.BtnOk.Location = new System.Drawing.Point(160, 300);
		this.BtnOk.Name = "BtnOk";
		this.BtnOk.Size = new System.Drawing.Size(75, 23);
		this.BtnOk.TabIndex = 14;
		this.BtnOk.Text = "OK";
		this.BtnOk.UseVisualStyleBackColor = true;
		this.BtnOk.Click += new System.EventHandler(this.buttonOkClick);
		// 
		// NameBox
		// 
		this.NameBox.Location = new System.Drawing.Point(160, 88);
		this.NameBox.MaxLength = 20;
		this.NameBox.Name = "NameBox";
		this.NameBox.Size = new System.Drawing.Size(158, 20);
		this.NameBox.TabIndex = 13;
		this.NameBox.TextChanged += new System.EventHandler(this.NameBox_TextChanged);
		// 
		// lbName
		// 
		this.lbName.AutoSize = true;
		this.lbName.Location = new System.Drawing.Point(13, 91);
		this.lbName.Name = "lbName";
		this.lbName.Size = new System.Drawing.Size(89, 13);
		this.lbName.TabIndex = 12;
		this.lbName.Text = "Имя устройства";
		// 
		// lbType
		// 
		this.lbType.AutoSize = true;
		this.lbType.Location = new System.Drawing.Point(13, 171);
		this.lbType.Name = "lbType";
		this.lbType.Size = new System.Drawing.Size(86, 13);
		this.lbType.TabIndex = 18;
		this.lbType.Text = "Тип устройства\r\n";
		// 
		// TypesBox
		// 
		this.TypesBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.TypesBox.Enabled = false;
		this.TypesBox.FormattingEnabled = true;
		this.TypesBox.Location = new System.Drawing.Point(160, 168);
		this.TypesBox.Name = "TypesBox";
		this.TypesBox.Size = new System.Drawing.Size(158, 21);
		this.TypesBox.TabIndex = 19;
		// 
		// lbInterface
		// 
		this.lbInterface.AutoSize = true;
		this.lbInterface.Location = new System.Drawing.Point(13, 117);
		this.lbInterface.Name = "lbInterface";
		this.lbInterface.Size = new System.Drawing.Size(132, 13);
		this.lbInterface.TabIndex = 21;
		this.lbInterface.Text = "Интерфейс контроллера";
		// 
		// InterfaceBox
		// 
		this.InterfaceBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.InterfaceBox.FormattingEnabled = true;
		this.InterfaceBox.Items.AddRange(new object[] {
            "1 - RS485",
            "2 - ZigBee"});
		this.InterfaceBox.Location = new System.Drawing.Point(160, 114);
		this.InterfaceBox.Name = "InterfaceBox";
		this.InterfaceBox.Size = new System.Drawing.Size(158, 21);
		this.InterfaceBox.TabIndex = 20;
		// 
		// lbDeviceDescription
		// 
		this.lbDeviceDescription.AutoSize = true;
		this.lbDeviceDescription.Location = new System.Drawing.Point(13, 196);
		this.lbDeviceDescription.Name = "lbDeviceDescription";
		this.lbDeviceDescription.Size = new System.Drawing.Size(117, 13);
		this.lbDeviceDescription.TabIndex = 28;
		this.lbDeviceDescription.Text = "Описание устройства";
		// 
		// CommentBox
		// 
		this.CommentBox.Location = new System.Drawing.Point(16, 212);
		this.CommentBox.MaxLength = 200;
		this.CommentBox.Multiline = true;
		this.CommentBox.Name = "CommentBox";
		this.CommentBox.Size = new System.Drawing.Size(302, 65);
		this.CommentBox.TabIndex = 27;
		// 
		// AddDeviceForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(330, 467);
		this.Controls.Add(this.lbDeviceDescription);
		this.Controls.Add(this.CommentBox);
		this.Controls.Add(this.lbInterface);
		this.Controls.Add(this.InterfaceBox);
		this.Controls.Add(this.TypesBox);
		this.Controls.Add(this.lbType);
		this.Controls.Add(this.lbAddress);
		this.Controls.Add(this.AddressBox);
		this.Controls.Add(this.BtnCancel);
		this.Controls.Add(this.BtnOk);
		this.Controls.Add(this.NameBox);
		this.Controls.Add(this.lbName);
		this.Controls.Add(this.groupBox2);
		this.Controls.Add(this.panel1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "AddDeviceForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Устройство";
		this.Load += new System.EventHandler(this.AddDeviceForm_Load);
		// closing by the window's button stops a running search as Отмена does
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.buttonCancelClick);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

	/// <summary>
	/// True to create a device, false to edit deviceToShow; it has to be set before the form is
	/// shown because Load already reads it.
	/// </summary>
	public bool newDeviceForm=true;
	/// <summary>
	/// Created in add mode just before it is added to MainForm.DataBase, so the caller can read it
	/// after DialogResult OK.
	/// </summary>
	public Device device;

	public AddDeviceForm()
	{
		InitializeComponent();
		
		this.Text="Устройство";
		lbTitle.Text = "Новое устройство";
		lbName.Text="Имя устройства";
		lbInterface.Text="Интерфейс контроллера";
		lbType.Text = "Тип устройства";
		lbAddress.Text="Адрес устройства";
		lbMsgPressServicePin.Text="Нажмите сервисную кнопку на устройстве";
		lbDeviceDescription.Text="Описание устройства";

		BtnCancel.Text="Отмена";
		BtnCancel2.Text="Отмена";
		BtnOk.Text="ОК";

		// Index 0 of both lists is "Автоматически", so a type sits one place higher in TypesBox
		// than in DeviceTypeArray and buttonOkClick subtracts 1.
		TypesBox.Items.Add("Автоматически");
		AddressBox.Items.Add("Автоматически");

		dublicateName=false;
		// One worker thread is created per dialog and reused. It can be started only once, so it
		// is started only while Unstarted or resumed if Suspended, in buttonOkClick.
		procces=new Thread(new ThreadStart(DoWork));
	}

  /// <summary>
  /// Sets the collapsed height, fills AddressBox with free addresses and TypesBox with type names,
  /// then selects defaults for a new device or the edited device's values.
  /// </summary>
  private void AddDeviceForm_Load(object sender, System.EventArgs e)
	{
        // A height of 370 cuts the form off above groupBox2 (top at 343), which hides the search
        // panel until auto detection grows the form down to its bottom.
        this.SetBounds(this.Location.X,this.Location.Y,this.Size.Width,370);
		//заполняем список адресами;
		for (int i=1; i<248; i++)
		{
			// Addresses 1 to 247 go in ascending order, so once occupied ones are removed Items[1]
			// is the lowest free address. With devices at 1 and 3 the list becomes Автоматически,
			// 2, 4, 5 and so on.
			this.AddressBox.Items.Add(i);
		}
		//заполняем список типами устройств
		for (int i=0; i<MainForm.Service.DeviceTypeArray.Count; i++)
		{
			this.TypesBox.Items.Add((MainForm.Service.DeviceTypeArray[i] as DeviceType).Name);
		}

		//удаляем из списка свободных адресов адреса занятых устройств
		foreach (BaseObject obj in MainForm.DataBase)
		{
			// In edit mode the edited device, matched by name, keeps its own address in the list
			// so that it can be selected below.
			if (obj is Device)
			{
				//если это не новое устройство и текущее устройство совпадают по имени, то пропускаем это устройство
				if ((newDeviceForm == false) && (deviceToShow.Name==(obj as Device).Name))
					continue;
				//удаление занятого адреса из списка адресов
				AddressBox.Items.Remove((obj as Device).Address);
			}
		}

		//заполняем поля формы если устройство не ново
		if (newDeviceForm==true)
		{
			this.lbTitle.Text = "Новое устройство";
			// Index 0 is "Автоматически" in both lists, so a new device starts in auto detection
			// mode.
			this.AddressBox.SelectedIndex=0;
			TypesBox.SelectedIndex=0;
			InterfaceBox.SelectedIndex=0;
		}
		else
		{
			this.lbTitle.Text="Редактировать устройство";
			this.NameBox.Text=deviceToShow.Name;
			this.AddressBox.SelectedItem=deviceToShow.Address;
			// InterfaceBox holds "1 - RS485" at index 0 and "2 - ZigBee" at index 1, so the stored
			// interface number is the index plus one; buttonOkClick uses the same mapping.
			this.InterfaceBox.SelectedIndex=deviceToShow.InterFace-1;
			CommentBox.Text=deviceToShow.Comment;
			//Добавление текущего шаблонд если его не было в списке
			foreach (DeviceType t in MainForm.Service.DeviceTypeArray)
			{
				// On a match the type is selected by its name and the method returns, which skips
				// adding the placeholder below.
				if (t==deviceToShow.Type)
				{
					this.TypesBox.SelectedItem=deviceToShow.Type.Name;
					return;
				}
			}
			// The device's type matches no entry in DeviceTypeArray, so the placeholder
			// "измененный" is shown. On OK the existing type is then kept unchanged.
			TypesBox.Items.Add("измененный");
			// Selects the placeholder just added as the last item.
			TypesBox.SelectedIndex=TypesBox.Items.Count-1;
		}
	}
	
	/// <summary>
	/// Polls the driver every 800 ms. A type ID of 0 makes it write DevAddress on interface
	/// DevInterFace and poll again. An ID of -1 means the address is already in use on the network.
	/// Any other ID is looked up by TypeID. Every ending sets DialogResult through Invoke rather
	/// than touching the form from this thread, then aborts the worker.
	/// </summary>
	private void DoWork()
	{
		
		int myDeviceTypeID = MainForm.Service.PLCDriver.GetNewDeviceID();
		long myMAC = MainForm.Service.PLCDriver.GetNewDeviceMAC();
		while(true)
		{
			Thread.Sleep(800);
			// Get device's info : type ID and MAC
			myDeviceTypeID = MainForm.Service.PLCDriver.GetNewDeviceID();
			myMAC = MainForm.Service.PLCDriver.GetNewDeviceMAC();
			// The MAC is kept as 16 uppercase hex digits, for example 0x1A2B becomes
			// "0000000000001A2B", the same width as the fixed string used for devices added by
			// hand.
			string strMAC = myMAC.ToString("X16");
			
			switch(myDeviceTypeID)
			{
				case 0:
				{
					// On failure the driver's ErrorMessage is shown and logged and the dialog is
					// cancelled.
					if(!MainForm.Service.PLCDriver.SetDeviceAddress(DevInterFace,DevAddress))
					{
						MessageBox.Show(MainForm.Service.PLCDriver.ErrorMessage,"Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						MainForm.Service.LogAddMessage(this,MainForm.Service.PLCDriver.ErrorMessage);
						Invoke((MethodInvoker)delegate { DialogResult = DialogResult.Cancel; });
						procces.Abort();
						return;
					}
					break;
				}
				case -1:
				{
					MessageBox.Show("Адрес устройства ["+Convert.ToString(DevAddress)+"].\nДанный адрес уже присутствует в сети (код ошибки)!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					Invoke((MethodInvoker)delegate { DialogResult=DialogResult.Cancel; });
					procces.Abort();
					return;
				}
				default:
				{
					//находим тип найденного устройства
					foreach(DeviceType t in MainForm.Service.DeviceTypeArray)
					{
						// The first type whose TypeID equals the reported ID is used; if none
						// matches, the dialog is cancelled with the unknown-ID message below.
						if (t.TypeID==myDeviceTypeID)
						{
							// Controls and the database are used on the form's own thread.
							Invoke((MethodInvoker)delegate
							{
								if (newDeviceForm==true)
								{
									//если найден тип то добавляем объект и закрываем диалоговое окно
									device=new Device(new DeviceType(t),this.NameBox.Text,DevAddress,strMAC,DevInterFace,this.CommentBox.Text);
									// The device gets its own copy of the matched type, marked as
									// not a template.
									device.Type.IsTemplate = false;
									MainForm.DataBase.Add(device);
								}
								else
								{
									//замена имени устройства в ИК командах
									if (deviceToShow.Name!=this.NameBox.Text)
									{
										foreach (BaseObject obj in MainForm.DataBase)
										{
											if (obj is IRCommand)
												if ((obj as IRCommand).DeviceName==deviceToShow.Name)
													(obj as IRCommand).DeviceName=NameBox.Text;
											// и в скриптах, как при ручном выборе типа
											if (obj is Script)
												(obj as Script).FindAndChangeName(deviceToShow.Name,NameBox.Text);
										}
									}
									//записываем текущее устройство
									deviceToShow.Name=this.NameBox.Text;
									deviceToShow.Address=DevAddress;
									deviceToShow.Comment=this.CommentBox.Text;
									deviceToShow.InterFace=DevInterFace;
									deviceToShow.Type=new DeviceType(t);
								}
							});
							// This message box runs on the worker thread, so DialogResult OK is
							// set only after the user confirms it.
							MessageBox.Show("Найдено устройство "+t.Name,"Информация",MessageBoxButtons.OK,MessageBoxIcon.Information);
							Invoke((MethodInvoker)delegate { DialogResult=DialogResult.OK; });
							procces.Abort();
							return;
						}
					}
					MessageBox.Show("Идентификатор найденного устройства неизвестен (код ошибки)!\nПроверьте незарегистрированные устройства.","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					Invoke((MethodInvoker)delegate { DialogResult=DialogResult.Cancel; });
					procces.Abort();
					return;
				}
			}// switch by type id
		}
	}
	
	/// <summary>
	/// Also wired to FormClosed, so it runs however the dialog closes. A suspended worker is
	/// resumed first because Thread.Abort raises ThreadStateException on a suspended thread.
	/// </summary>
	private void buttonCancelClick(object sender, System.EventArgs e)
	{
		if (procces.ThreadState==ThreadState.Suspended)
		{
			procces.Resume();
		}
		procces.Abort();
	}
	
	private void timer1_Tick(object sender, System.EventArgs e)
	{
		// Fires 300000 ms, five minutes, after the search starts; stopping it first keeps it from
		// firing again while the message box below is open.
		DelayTimer.Stop();
		buttonCancelClick(sender,e);
        Close();
		progressBar1.Style=ProgressBarStyle.Blocks;
		MessageBox.Show("Устройство не найдено!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
        
	}
	
	private void buttonOkClick(object sender, System.EventArgs e)
	{
		// Checks run in order, and each failure keeps the dialog open with DialogResult None.
		if (NameBox.Text=="")
		{
			MessageBox.Show("Не введено имя устройства!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			DialogResult=DialogResult.None;
			this.NameBox.BackColor=NameCheck.Refused;
		}
		else if (dublicateName==true)
		{
			MessageBox.Show("Элемент с таким именем уже существует!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			DialogResult=DialogResult.None;
		}
		else if (this.NameBox.Text.Length>20)
		{
			MessageBox.Show("Слишком длинное имя устройства!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			DialogResult=DialogResult.None;
		}
		else
		{
			foreach (string s in LangCodeConstants.SysConsts)
			{
				if (s==NameBox.Text)
				{
					MessageBox.Show("Имя совпадает с системной константой!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					DialogResult = DialogResult.None;
					return;
				}
			}
			bool isnumber=true;
			try
			{
				Convert.ToDouble(this.NameBox.Text);
			}
			catch
			{
				isnumber=false;
			}
			if (isnumber)
			{
				MessageBox.Show("Имя не должно быть числом!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				DialogResult=DialogResult.None;
			}
			else if (Convert.ToString(AddressBox.SelectedItem)!="Автоматически" && Convert.ToString(TypesBox.SelectedItem)!="Автоматически")
			{
				// With both address and type picked by hand, the device is written at once without
				// detection and with the fixed MAC string.
				if (newDeviceForm == true)
				{
					// SelectedIndex-1 skips the leading "Автоматически": TypesBox index 3 gives
					// DeviceTypeArray[2].
					device=new Device(new DeviceType(MainForm.Service.DeviceTypeArray[TypesBox.SelectedIndex-1] as DeviceType),NameBox.Text,System.Convert.ToInt32(AddressBox.Text),"0000000000000000",InterfaceBox.SelectedIndex+1,CommentBox.Text);
                	device.Type.IsTemplate = false;
					MainForm.DataBase.Add(device);
					this.DialogResult=DialogResult.OK;
				}
				else
				{
					//каскадная замена имени
					//если имя устройства изменилось то ошибка будет не сразу Т.К. в скриптах не заменится старое имя!!!!!!
					//а также в ИК командах, так что придется заменить там название устройства
					if (deviceToShow.Name!=NameBox.Text)
					{
						// Renaming rewrites the old name in every Script and in each IRCommand
						// that refers to it, so those references follow the change.
						foreach (BaseObject obj in MainForm.DataBase)
						{
							if (obj is Script)
							{
								(obj as Script).FindAndChangeName(deviceToShow.Name,NameBox.Text);
							}
						}
						// замена имени устройства в ИК командах
						foreach (BaseObject obj in MainForm.DataBase)
						{
							if (obj is IRCommand)
								if ((obj as IRCommand).DeviceName==deviceToShow.Name)
									(obj as IRCommand).DeviceName=NameBox.Text;
						}
						
					}
					deviceToShow.Name=NameBox.Text;
					deviceToShow.Address=System.Convert.ToInt32(AddressBox.Text);
					deviceToShow.Comment=this.CommentBox.Text;
					deviceToShow.InterFace=InterfaceBox.SelectedIndex+1;
					//обновление шаблона устройства
					if (TypesBox.SelectedItem as string!="измененный")
						deviceToShow.Type=new DeviceType(MainForm.Service.DeviceTypeArray[TypesBox.SelectedIndex-1] as DeviceType);
					
					this.DialogResult=DialogResult.OK;
				}
			}
			else
			{
				// An automatic address with a type picked by hand is refused. A hand-picked
				// address with an automatic type, or both automatic, goes on to detection.
				if ((AddressBox.SelectedItem as string)=="Автоматически" && TypesBox.SelectedItem as string !="Автоматически")
				{
					MessageBox.Show("Не выбран адрес устройства!","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					DialogResult=DialogResult.None;
				}
				else
				{  //если выбрано автоматическое определение
					DevInterFace=InterfaceBox.SelectedIndex+1;
					//выбор адреса для устройства
					if (AddressBox.SelectedItem as string=="Автоматически" && AddressBox.Items.Count>1)
					{
						// Items[1] is the lowest free address. Address 1 is skipped because it is
						// meant for the main controller, per the message in addressBox_SelectedIndexChanged.
						DevAddress=System.Convert.ToInt32(AddressBox.Items[1]);
						if (DevAddress==1)
							DevAddress=System.Convert.ToInt32(AddressBox.Items[2]);
					}
					else if ((AddressBox.SelectedItem as string) != "Автоматически" && AddressBox.Items.Count>1)
					{
						// The device is detected but placed at this hand-picked address.
						DevAddress=System.Convert.ToInt32(AddressBox.SelectedItem);
					}
					else
					{
						// Only "Автоматически" is left, so all addresses from 1 to 247 are taken.
						MessageBox.Show("Лимит адресов исчерпан","Ошибка",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						DialogResult=DialogResult.None;
						return;
					}
					if (procces.ThreadState==ThreadState.Suspended)
					{
						procces.Resume();
					}
					else if (procces.ThreadState==ThreadState.Unstarted)
					{
						procces.Start();
					}
					
					//делаем все формы неактивными
					this.NameBox.Enabled=false;
					this.TypesBox.Enabled=false;
					InterfaceBox.Enabled=false;
					this.AddressBox.Enabled=false;
					BtnOk.Enabled=false;
					BtnCancel.Enabled=false;
					//увеличиваем размер формы
					// down to the search panel's scaled bottom, so that its Отмена shows at any font size
					this.SetBounds(this.Location.X,this.Location.Y,this.Size.Width,this.Height-this.ClientSize.Height+groupBox2.Bottom);
					//запускаем таймер ожидания устройства
					DelayTimer.Start();
				}
			}
		}
	}
	
	/// <summary>
	/// Runs on every change to the text. A name held by the database is a duplicate, except in edit
	/// mode when it equals the edited device's current name.
	/// </summary>
	private void NameBox_TextChanged(object sender, System.EventArgs e)
	{
		
		//Проверка имени устройства
		NameBox.BackColor=System.Drawing.Color.White;
		if (MainForm.DataBase.ContainName(NameBox.Text) == true)
		{
			if (newDeviceForm==false)
				if (NameBox.Text==deviceToShow.Name)
				{
					dublicateName=false;
					return;
				}
			NameBox.BackColor=NameCheck.Refused;
			//ERROR
			dublicateName=true;
		}
		else
		{
			NameBox.BackColor=System.Drawing.Color.White;
			dublicateName=false;
		}
		
	}

	private void addressBox_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		
		// With an automatic address the type is detected too, so TypesBox is disabled.
		if (AddressBox.SelectedIndex==0)
		{
			TypesBox.Enabled=false;
		}
		else if (Convert.ToString(AddressBox.SelectedItem)=="1")
		{
			// Address 1 is still allowed after this notice.
			MessageBox.Show("Адрес номер 1 доступен только для устройства Главный контроллер SPIDER! Если добавляется другое устройство, необходимо выбрать другой адрес!","Информация",MessageBoxButtons.OK,MessageBoxIcon.Information);
			TypesBox.Enabled=true;
		}
		else
		{
			TypesBox.Enabled=true;
		}
	}
}
}
