/*
 * Builds or edits one Operator, which is either a condition (IsIf) or an action, in a modal dialog
 * of five linked ListView columns: left source, left field, operation, right source and right
 * value. Each column's SelectedIndexChanged handler clears every column to its right and refills
 * the next one from MainForm.DataBase and the current choices. Columns still waiting for a choice
 * are coloured pink and chosen ones white, and a lone item is preselected so the chain can move
 * on. On load, a given _operator is replayed by selecting its stored operands and calling the
 * handlers in column order, with IsEdit holding back the value dialogs. The Готово button is
 * enabled only once a complete chain is chosen, and its click handler writes the selections into a
 * new Operator left in _operator.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using DataLib;
using CONFIGURATOR.Properties;


namespace CONFIGURATOR
{
	/// <summary>
	/// Summary description for makeOperatorForm.
	/// </summary>
	public class makeOperatorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Готово button: it starts disabled and closes the dialog with OK; the column handlers
		/// switch it on and off.
		/// </summary>
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// First column: every Device in the database plus fixed category items. Each item's Name
		/// equals its Text, so items can be looked up by string key.
		/// </summary>
		private System.Windows.Forms.ListView Left1Box;
		private System.Windows.Forms.ImageList icoList;
		/// <summary>
		/// Second column: the field, variable, timer, SMS or date/time part that belongs to the
		/// first column's choice.
		/// </summary>
		private System.Windows.Forms.ListView Left2Box;
		/// <summary>
		/// Fifth column: the concrete right-hand value, which is a device field, variable, timer,
		/// key, IR command, SMS or typed constant.
		/// </summary>
		private System.Windows.Forms.ListView Right2Box;
		/// <summary>
		/// Fourth column: the kind of right-hand operand, which is a device or a category such as
		/// "Значение".
		/// </summary>
		private System.Windows.Forms.ListView Right1Box;
		/// <summary>
		/// Third column: operation names. The chosen text is stored as-is in
		/// Operator.SignOperation.
		/// </summary>
		private System.Windows.Forms.ListView OperationBox;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// lb1 to lb5 sit above columns one to five and show the text of each column's current
		/// selection; each handler blanks the captions to its right.
		/// </summary>
		private System.Windows.Forms.Label lb5;
		private System.Windows.Forms.Label lb4;
		private System.Windows.Forms.Label lb3;
		private System.Windows.Forms.Label lb2;
		private System.Windows.Forms.Label lb1;
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components, which include icoList, are released only on an explicit
			// Dispose and not from the finalizer path.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(makeOperatorForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lb5 = new System.Windows.Forms.Label();
			this.lb4 = new System.Windows.Forms.Label();
			this.lb3 = new System.Windows.Forms.Label();
			this.lb2 = new System.Windows.Forms.Label();
			this.lb1 = new System.Windows.Forms.Label();
			this.Right2Box = new System.Windows.Forms.ListView();
			this.icoList = new System.Windows.Forms.ImageList(this.components);
			this.Right1Box = new System.Windows.Forms.ListView();
			this.OperationBox = new System.Windows.Forms.ListView();
			this.Left2Box = new System.Windows.Forms.ListView();
			this.Left1Box = new System.Windows.Forms.ListView();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BackgroundImage = global::CONFIGURATOR.Properties.Resources.superblueback21;
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(752, 63);
			this.panel1.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(17, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(135, 18);
			this.label4.TabIndex = 9;
			this.label4.Text = "Новый оператор";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBox1.Image = global::CONFIGURATOR.Properties.Resources.edit1;
			this.pictureBox1.Location = new System.Drawing.Point(685, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Padding = new System.Windows.Forms.Padding(5);
			this.pictureBox1.Size = new System.Drawing.Size(65, 61);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(584, 355);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 13;
			this.button1.Text = "Готово";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(665, 355);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 14;
			this.button2.Text = "Отмена";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.Controls.Add(this.lb5);
			this.panel2.Controls.Add(this.lb4);
			this.panel2.Controls.Add(this.lb3);
			this.panel2.Controls.Add(this.lb2);
			this.panel2.Controls.Add(this.lb1);
			this.panel2.Controls.Add(this.Right2Box);
			this.panel2.Controls.Add(this.Right1Box);
			this.panel2.Controls.Add(this.OperationBox);
			this.panel2.Controls.Add(this.Left2Box);
			this.panel2.Controls.Add(this.Left1Box);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 63);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(752, 274);
			this.panel2.TabIndex = 20;
			// 
			// lb5
			// 
			this.lb5.AutoSize = true;
			this.lb5.Location = new System.Drawing.Point(597, 16);
			this.lb5.Name = "lb5";
			this.lb5.Size = new System.Drawing.Size(0, 13);
			this.lb5.TabIndex = 29;
			// 
			// lb4
			// 
			this.lb4.AutoSize = true;
			this.lb4.Location = new System.Drawing.Point(450, 16);
			this.lb4.Name = "lb4";
			this.lb4.Size = new System.Drawing.Size(0, 13);
			this.lb4.TabIndex = 28;
			// 
			// lb3
			// 
			this.lb3.AutoSize = true;
			this.lb3.Location = new System.Drawing.Point(303, 16);
			this.lb3.Name = "lb3";
			this.lb3.Size = new System.Drawing.Size(0, 13);
			this.lb3.TabIndex = 27;
			// 
			// lb2
			// 
			this.lb2.AutoSize = true;
			this.lb2.Location = new System.Drawing.Point(156, 16);
			this.lb2.Name = "lb2";
			this.lb2.Size = new System.Drawing.Size(0, 13);
			this.lb2.TabIndex = 26;
			// 
			// lb1
			// 
			this.lb1.AutoSize = true;
			this.lb1.Location = new System.Drawing.Point(9, 16);
			this.lb1.Name = "lb1";
			this.lb1.Size = new System.Drawing.Size(0, 13);
			this.lb1.TabIndex = 25;
			// 
			// Right2Box
			// 
			this.Right2Box.HideSelection = false;
			this.Right2Box.Location = new System.Drawing.Point(600, 33);
			this.Right2Box.MultiSelect = false;
			this.Right2Box.Name = "Right2Box";
			this.Right2Box.Size = new System.Drawing.Size(141, 238);
			this.Right2Box.SmallImageList = this.icoList;
			this.Right2Box.TabIndex = 24;
			this.Right2Box.UseCompatibleStateImageBehavior = false;
			this.Right2Box.View = System.Windows.Forms.View.List;
			this.Right2Box.SelectedIndexChanged += new System.EventHandler(this.listBox5_SelectedIndexChanged);
			this.Right2Box.DoubleClick += new System.EventHandler(this.listBox5_SelectedIndexChanged);
			// 
			// icoList
			// 
			for (int i = 0; i < 7; i++) this.icoList.Images.Add(new System.Drawing.Bitmap(16, 16));
			this.icoList.TransparentColor = System.Drawing.Color.Transparent;
			this.icoList.Images.SetKeyName(0, "folder.png");
			this.icoList.Images.SetKeyName(1, "mail_generic.png");
			this.icoList.Images.SetKeyName(2, "ir.png");
			this.icoList.Images.SetKeyName(3, "kcmpci.png");
			this.icoList.Images.SetKeyName(4, "kfm3.png");
			this.icoList.Images.SetKeyName(5, "history.png");
			this.icoList.Images.SetKeyName(6, "key-icon.png");
			// 
			// Right1Box
			// 
			this.Right1Box.HideSelection = false;
			this.Right1Box.Location = new System.Drawing.Point(453, 33);
			this.Right1Box.MultiSelect = false;
			this.Right1Box.Name = "Right1Box";
			this.Right1Box.Size = new System.Drawing.Size(141, 238);
			this.Right1Box.SmallImageList = this.icoList;
			this.Right1Box.TabIndex = 23;
			this.Right1Box.UseCompatibleStateImageBehavior = false;
			this.Right1Box.View = System.Windows.Forms.View.List;
			this.Right1Box.SelectedIndexChanged += new System.EventHandler(this.listBox4_SelectedIndexChanged);
			this.Right1Box.DoubleClick += new System.EventHandler(this.listBox4_SelectedIndexChanged);
			// 
			// OperationBox
			// 
			this.OperationBox.HideSelection = false;
			this.OperationBox.Location = new System.Drawing.Point(306, 33);
			this.OperationBox.MultiSelect = false;
			this.OperationBox.Name = "OperationBox";
			this.OperationBox.Size = new System.Drawing.Size(141, 238);
			this.OperationBox.SmallImageList = this.icoList;
			this.OperationBox.TabIndex = 22;
			this.OperationBox.UseCompatibleStateImageBehavior = false;
			this.OperationBox.View = System.Windows.Forms.View.List;
			this.OperationBox.SelectedIndexChanged += new System.EventHandler(this.listBox3_SelectedIndexChanged);
			this.OperationBox.DoubleClick += new System.EventHandler(this.listBox3_SelectedIndexChanged);
			// 
			// Left2Box
			// 
			this.Left2Box.HideSelection = false;
			this.Left2Box.Location = new System.Drawing.Point(159, 33);
			this.Left2Box.MultiSelect = false;
			this.Left2Box.Name = "Left2Box";
			this.Left2Box.Size = new System.Drawing.Size(141, 238);
			this.Left2Box.SmallImageList = this.icoList;
			this.Left2Box.TabIndex = 21;
			this.Left2Box.UseCompatibleStateImageBehavior = false;
			this.Left2Box.View = System.Windows.Forms.View.List;
			this.Left2Box.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			this.Left2Box.DoubleClick += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			// 
			// Left1Box
			// 
			this.Left1Box.FullRowSelect = true;
			this.Left1Box.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.Left1Box.HideSelection = false;
			this.Left1Box.Location = new System.Drawing.Point(12, 33);
			this.Left1Box.MultiSelect = false;
			this.Left1Box.Name = "Left1Box";
			this.Left1Box.Size = new System.Drawing.Size(141, 238);
			this.Left1Box.SmallImageList = this.icoList;
			this.Left1Box.TabIndex = 20;
			this.Left1Box.UseCompatibleStateImageBehavior = false;
			this.Left1Box.View = System.Windows.Forms.View.List;
			this.Left1Box.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.Left1Box.DoubleClick += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::CONFIGURATOR.Properties.Resources.backline2;
			this.pictureBox2.Location = new System.Drawing.Point(0, 333);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(795, 62);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 21;
			this.pictureBox2.TabStop = false;
			// 
			// makeOperatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(752, 395);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "makeOperatorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Добавить оператор";
			this.Load += new System.EventHandler(this.makeOperatorForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Owns the ImageList created with it in InitializeComponent, so that Dispose can release
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set by the caller before the dialog is shown. True gives condition mode: "Дата/Время"
		/// and "Ключ/СМС" appear as sources and the operations are comparisons. False gives action
		/// mode with assignments and sending. The value is also copied to Operator.IsIF.
		/// </summary>
		public bool IsIf = false;
		/// <summary>
		/// When true, "СМС" is added as a right-hand source. In action mode that source offers the
		/// single item "Вх.СМС параметр".
		/// </summary>
		public bool ShowRcvSmsParam = false;

		/// <summary>
		/// True only while Load replays an existing operator. The "Значение" branch of
		/// listBox4_SelectedIndexChanged then opens no value dialog, because Load inserts the
		/// stored value itself.
		/// </summary>
		private bool IsEdit = false;
		
		/// <summary>
		/// Heading text; Load copies it into label4 and replaces "Новый оператор".
		/// </summary>
		public string label = "";
		
		/// <summary>
		/// Input and output at once. It is null for a new operator or holds the one to edit, and
		/// after a successful Готово it is a freshly built Operator.
		/// </summary>
		public Operator _operator = null;
		/// <summary>
		/// Date or time picked through makeDateForm or makeTimeForm, or restored by Load.
		/// button1_Click stores this object itself as RightOperand2 when the left field is "Дата"
		/// or "Время".
		/// </summary>
		private SpiderDateTime SelectedDateTime = null;



		/// <summary>
		/// Only builds the controls. IsIf, ShowRcvSmsParam, label and _operator must be set before
		/// ShowDialog, because Load reads them.
		/// </summary>
		public makeOperatorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		
		/// <summary>
		/// Fills the first column and then, if _operator was given, rebuilds the whole chain from
		/// its operands by selecting items and calling the handlers directly in column order.
		/// </summary>
		private void makeOperatorForm_Load(object sender, System.EventArgs e)
		{
			// Raised before any handler runs, so nothing during the replay opens a value dialog.
			// It is dropped again below for new operators and after the replay.
			IsEdit = true;
			// Pink marks a column still awaiting a choice; the handlers turn each chosen column
			// white.
			Left1Box.BackColor = Color.FromArgb(255, 192, 192);           //~lb
			Left2Box.BackColor = Color.FromArgb(255, 192, 192);           //~lb
			OperationBox.BackColor = Color.FromArgb(255, 192, 192);       //~lb
			Right1Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			Right2Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb

			label4.Text = label;

			//заполнение листа Триггера устройств
			foreach(object o in MainForm.DataBase)
			{
				// Only Device objects become items here, with icoList image 3. Other database
				// objects are reached through the category items added below.
				if(o is Device)
				{
					Left1Box.Items.Add(new ListViewItem((o as Device).Name, 3));
				}
			}

			// Condition mode offers date/time and key/SMS triggers, while action mode offers
			// sending an SMS instead. Both modes end with "Переменная" and "Таймер".
			if(IsIf)
			{
				Left1Box.Items.Add(new ListViewItem("Дата/Время", 0));
				Left1Box.Items.Add(new ListViewItem("Ключ/СМС", 0));				
			}
			else
			{
				Left1Box.Items.Add(new ListViewItem("СМС", 0));
			}
			Left1Box.Items.Add(new ListViewItem("Переменная", 0));
			Left1Box.Items.Add(new ListViewItem("Таймер", 0));

			for(int i = 0; i < Left1Box.Items.Count; i++)
			{
				// Name mirrors Text so that the replay below and the handlers can index Items by
				// string, for example Left1Box.Items["Таймер"].
				Left1Box.Items[i].Name = Left1Box.Items[i].Text;
			}

			//заполнение, если редактируется
			if(_operator == null)
			{
				// New operator: IsEdit goes back to false so that choosing "Значение" opens the
				// value dialogs normally.
				IsEdit = false;
			}
			else
			{
				//для левой части
				object triggerObject = MainForm.DataBase.GetObjectByName(_operator.LeftOperand1 as string);
				// LeftOperand1 is either a device name or a category string. A database hit yields
				// the Device; otherwise the raw value stays, such as "Переменная", and selects the
				// category branch below.
				if(triggerObject == null)
				{
					triggerObject = _operator.LeftOperand1;
				}

				object field = null;
				// A device's LeftOperand2 is matched against the field names of its type. For
				// categories it is looked up by name in the database, which gives a Variable,
				// DelayTimer or SMS.
				if(triggerObject is Device)
				{
					foreach (DeviceField f in (triggerObject as Device).Type.Fields)
					{
						if (_operator.LeftOperand2 as string == f.Name)
						{
							field = f;
							break;
						}
					}
				}
				else
				{
					field = MainForm.DataBase.GetObjectByName(_operator.LeftOperand2 as string);
				}
				// Names the database does not know, such as a date part like "Часы" or the fixed
				// item "Ключ", fall back to the raw operand string.
				if(field == null)
				{
					field = _operator.LeftOperand2;
				}

				//для правой части
				object valueObject = MainForm.DataBase.GetObjectByName(_operator.RightOperand1 as string);
				// The right-hand operands are resolved the same way: a device name gives a Device,
				// a category stays a string.
				if (valueObject == null)
				{
					valueObject = _operator.RightOperand1;
				}

				object valueField = null;
				if (valueObject is Device)
				{
					foreach (DeviceField f in (valueObject as Device).Type.Fields)
					{
						if (_operator.RightOperand2 as string == f.Name)
						{
							valueField = f;
							break;
						}
					}
				}
				else
				{
					valueField = MainForm.DataBase.GetObjectByName(_operator.RightOperand2 as string);
				}
				// For "Значение" the stored operand is a number string or a SpiderDateTime, which
				// no lookup finds, so it stays as it is.
				if(valueField == null)
				{
					valueField = _operator.RightOperand2;
				}

				//для левого триггера
				if(triggerObject is Device)
				{
					// Each handler call refills the next column, so the selections must run
					// strictly left to right. Otherwise the next key lookup would search an empty
					// list.
					Left1Box.Items[(triggerObject as Device).Name].Selected = true;
					listBox1_SelectedIndexChanged(sender, e);

					if(field != null)
					{
						Left2Box.Items[(field as DeviceField).Name].Selected = true;
						listBox2_SelectedIndexChanged(sender, e);
					}
				}

				if(triggerObject is string)
				{
					if((triggerObject as string) == "Переменная")
					{
						Left1Box.Items["Переменная"].Selected = true;
						listBox1_SelectedIndexChanged(sender, e);

						// The cast relies on LeftOperand2 having resolved to a Variable through
						// the database lookup above.
						Left2Box.Items[(field as Variable).Name].Selected = true;
						listBox2_SelectedIndexChanged(sender, e);
					}
					else if ((triggerObject as string) == "Таймер")
					{
						Left1Box.Items["Таймер"].Selected = true;
						listBox1_SelectedIndexChanged(sender, e);

						Left2Box.Items[(field as DelayTimer).Name].Selected = true;
						listBox2_SelectedIndexChanged(sender, e);
					}
					else if ((triggerObject as string) == "Дата/Время")
					{
						Left1Box.Items["Дата/Время"].Selected = true;
						listBox1_SelectedIndexChanged(sender, e);

						// Date/time parts are never database objects, so field is the raw part
						// name and serves directly as the item key.
						Left2Box.Items[(field as string)].Selected = true;
						listBox2_SelectedIndexChanged(sender, e);
					}
					else if ((triggerObject as string) == "Ключ/СМС")
					{
						Left1Box.Items["Ключ/СМС"].Selected = true;
						listBox1_SelectedIndexChanged(sender, e);
						
						// The fixed "Ключ" item stays a string, while an SMS name resolves to its
						// SMS object; the two need different keys.
						if(field is SMS)
							Left2Box.Items[(field as SMS).Name].Selected = true;
						else
							Left2Box.Items[(field as string)].Selected = true;
						listBox2_SelectedIndexChanged(sender, e);
					}
					else if ((triggerObject as string) == "СМС")
					{
						Left1Box.Items["СМС"].Selected = true;
						listBox1_SelectedIndexChanged(sender, e);

						Left2Box.Items[(field as SMS).Name].Selected = true;
						listBox2_SelectedIndexChanged(sender, e);
					}
				}


				//для операции
				try
				{
					// SignOperation is the operation text, which is also the item's Name. An
					// unknown key yields a null item, and the exception from setting Selected on
					// it is swallowed, so loading goes on with no operation chosen.
					OperationBox.Items[_operator.SignOperation].Selected = true;
					listBox3_SelectedIndexChanged(sender, e);
				}
				catch
				{
				}


				// For "прибавить" and "вычесть" the right columns are not restored and stay as
				// listBox3_SelectedIndexChanged filled them for a fresh choice.
				if(_operator.IsFormula)
				{
					IsEdit = false;
				}
				else
				{
					//для правого триггера
					if (valueObject is Device)
					{
						// Right-hand device and field are restored the same way as on the left:
						// first the device, then the refilled field list.
						Right1Box.Items[(valueObject as Device).Name].Selected = true;
						listBox4_SelectedIndexChanged(sender, e);

						if (valueField != null)
						{
							Right2Box.Items[(valueField as DeviceField).Name].Selected = true;
							listBox5_SelectedIndexChanged(sender, e);
						}
					}

					if (valueObject is string)
					{
						if((valueObject as string) == "Переменная")
						{
							Right1Box.Items["Переменная"].Selected = true;
							listBox4_SelectedIndexChanged(sender, e);

							Right2Box.Items[(valueField as Variable).Name].Selected = true;
							listBox5_SelectedIndexChanged(sender, e);
						}
						else if((valueObject as string) == "Таймер")
						{
							Right1Box.Items["Таймер"].Selected = true;
							listBox4_SelectedIndexChanged(sender, e);

							Right2Box.Items[(valueField as DelayTimer).Name].Selected = true;
							listBox5_SelectedIndexChanged(sender, e);
						}
						else if((valueObject as string) == "Ключ")
						{
							// A key comparison keeps the key's name in RightOperand2, which
							// resolved to a Key object above.
							Right1Box.Items["Ключ"].Selected = true;
							listBox4_SelectedIndexChanged(sender, e);

							Right2Box.Items[(valueField as Key).Name].Selected = true;
							listBox5_SelectedIndexChanged(sender, e);
						}
						else if((valueObject as string) == "ИК-команда")
						{
							Right1Box.Items["ИК-команда"].Selected = true;
							listBox4_SelectedIndexChanged(sender, e);

							Right2Box.Items[(valueField as IRCommand).Name].Selected = true;
							listBox5_SelectedIndexChanged(sender, e);
						}
						else if((valueObject as string) == "СМС")
						{
							// The received SMS parameter is kept as the text "Вх.СМС параметр".
							Right1Box.Items["СМС"].Selected = true;
							listBox4_SelectedIndexChanged(sender, e);

							// Here valueField is the stored text, normally "Вх.СМС параметр", used
							// as the item key.
							Right2Box.Items[valueField as string].Selected = true;
							listBox5_SelectedIndexChanged(sender, e);
						}
						else if ((valueObject as string) == "Значение")
						{
							// The source is selected without calling
							// listBox4_SelectedIndexChanged, so no value dialog opens. Right2Box
							// is empty at this point, because listBox3_SelectedIndexChanged
							// cleared it, and the stored value is added by hand.
							Right1Box.Items["Значение"].Selected = true;

							// Whole dates and times are SpiderDateTime objects. Their GetString
							// text is displayed, and the object is kept in SelectedDateTime so
							// that Готово can store it again.
							if (Left2Box.Items[Left2Box.SelectedIndices[0]].Text == "Дата" || Left2Box.Items[Left2Box.SelectedIndices[0]].Text == "Время")
							{
								SelectedDateTime = valueField as SpiderDateTime;
								Right2Box.Items.Add((valueField as SpiderDateTime).GetString());
								Right2Box.Items[Right2Box.Items.Count - 1].Selected = true;
								listBox5_SelectedIndexChanged(sender, e);
							}
							else
							{
								// Other constants were stored as text, for example "25", and
								// reappear as a single item.
								Right2Box.Items.Add(valueField as string);
								Right2Box.Items[Right2Box.Items.Count - 1].Selected = true;
								listBox5_SelectedIndexChanged(sender, e);
							}
						}
					}

					// Replay finished; from now on, choosing "Значение" prompts for a value again.
					IsEdit = false;
				}
			}
		}

		/// <summary>
		/// Reacts to the first column. Every later column and caption is reset first, so a
		/// deselection leaves the chain empty from the second column on.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Left2Box.Items.Clear();
			OperationBox.Items.Clear();
			Right1Box.Items.Clear();
			Right2Box.Items.Clear();
			
			lb2.Text = "";
			lb3.Text = "";
			lb4.Text = "";
			lb5.Text = "";

			if(Left1Box.SelectedItems.Count == 0)
			{
				return;
			}
			
			// Only the first column counts as chosen; everything to its right is marked pending
			// again.
			Left1Box.BackColor = Color.White;           //~lb
			
			Left2Box.BackColor = Color.FromArgb(255, 192, 192);           //~lb
			OperationBox.BackColor = Color.FromArgb(255, 192, 192);       //~lb
			Right1Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			Right2Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb

			// Any change to the source invalidates the rest of the chain, so Готово waits until a
			// full chain is chosen again.
			button1.Enabled = false;

			//изменяем заголовок страницы
			lb1.Text = Left1Box.SelectedItems[0].Text;

			//заполнение элементов для вторых элементов
			if(Left1Box.SelectedItems[0].Text == "Дата/Время")
			{
				//для даты/времени
				Left2Box.Items.Add("Время", 5);
				Left2Box.Items.Add("Дата", 5);
				// Apart from "Время" and "Дата" (icon 5), which are compared as whole
				// SpiderDateTime values, the remaining items are single integer parts whose ranges
				// listBox4_SelectedIndexChanged sets, such as Месяц 1 to 12.
				Left2Box.Items.Add("Часы");
				Left2Box.Items.Add("Минуты");
				Left2Box.Items.Add("Секунды");
				Left2Box.Items.Add("День");
				Left2Box.Items.Add("Месяц");
				Left2Box.Items.Add("Год");
				Left2Box.Items.Add("День недели");
			}
			else if (Left1Box.SelectedItems[0].Text == "Переменная")
			{
				//для переменной
				foreach(object o in MainForm.DataBase)
				{
					if(o is Variable)
					{
						// Every Variable in the database is listed with icon 4.
						Left2Box.Items.Add((o as Variable).Name, 4);
					}
				}				
			}
			else if (Left1Box.SelectedItems[0].Text == "Таймер")
			{
				//для таймера
				foreach (object o in MainForm.DataBase)
				{
					if (o is DelayTimer)
					{
						// Every DelayTimer is listed with icon 5.
						Left2Box.Items.Add((o as DelayTimer).Name, 5);
					}
				}				
			}
			else if (Left1Box.SelectedItems[0].Text == "Ключ/СМС")
			{
				//для ключ/смс
				Left2Box.Items.Add("Ключ", 6);
				// The fixed "Ключ" item (icon 6) comes first, followed by each SMS object (icon
				// 1).
				foreach (object o in MainForm.DataBase)
				{
					BaseObject obj = o as BaseObject;

					if (obj is SMS)
					{
						Left2Box.Items.Add(obj.Name, 1);
					}
				}				
			}
			else if (Left1Box.SelectedItems[0].Text == "СМС")
			{
				//для смс
				foreach (object o in MainForm.DataBase)
				{
					BaseObject obj = o as BaseObject;

					if (obj is SMS)
					{
						Left2Box.Items.Add(obj.Name, 1);
					}
				}
			}
			else
			{
				//для устройства
				Device d = new Device(MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device);

				// In condition mode every public field of the device type is offered. In action
				// mode only public Coil and HoldingRegister fields can be assignment targets.
				for (int i = 0; i < d.Type.Fields.Count; i++)
				{
					if ((d.Type.Fields[i] as DeviceField).IsPublic)
					{
						if(IsIf)
						{
							Left2Box.Items.Add((d.Type.Fields[i] as DeviceField).Name);
						}
						else
						{
							if ((d.Type.Fields[i] as DeviceField).FieldType == DataLib.FieldType.Coil || (d.Type.Fields[i] as DeviceField).FieldType == DataLib.FieldType.HoldingRegister)
							{
								Left2Box.Items.Add((d.Type.Fields[i] as DeviceField).Name);
							}
						}						
					}
				}				
			}

			//заполняем имена
			for(int i = 0; i < Left2Box.Items.Count; i++)
			{
				// Name mirrors Text for key lookups, as in the first column.
				Left2Box.Items[i].Name = Left2Box.Items[i].Text;
			}

			// A lone choice is preselected, for example when a device exposes a single eligible
			// field.
			if(Left2Box.Items.Count == 1)
			{
				Left2Box.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Reacts to the second column. It clears the operation and right-hand columns and then
		/// lists the operations that suit the chosen source and field.
		/// </summary>
		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OperationBox.Items.Clear();
			Right1Box.Items.Clear();
			Right2Box.Items.Clear();
			
			lb3.Text = "";
			lb4.Text = "";
			lb5.Text = "";
			
			if(Left2Box.SelectedItems.Count == 0)
			{
				return;
			}
			
			Left1Box.BackColor = Color.White;           //~lb
			Left2Box.BackColor = Color.White;           //~lb

			OperationBox.BackColor = Color.FromArgb(255, 192, 192);       //~lb
			Right1Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			Right2Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			
			button1.Enabled = false;
			
			// Choosing "новый таймер" opens addTimerForm. On OK the timer list is rebuilt with
			// "новый таймер" last, and the item before it, the last DelayTimer in database order,
			// is selected.
			if(Left2Box.Items[Left2Box.SelectedIndices[0]].Text == "новый таймер")
			{
				addTimerForm form = new addTimerForm();

				if(form.ShowDialog() == DialogResult.OK)
				{
					Left2Box.Clear();
					foreach(DataLib.BaseObject o in MainForm.DataBase)
					{
						if(!(o is DelayTimer))
							continue;

						Left2Box.Items.Add((o as DelayTimer).Name, 5);
					}
					Left2Box.Items.Add("новый таймер");

					for(int i = 0; i < Left2Box.Items.Count; i++)
					{
						Left2Box.Items[i].Name = Left2Box.Items[i].Text;
					}
					Left2Box.Items[Left2Box.Items.Count - 2].Selected = true;
				}

				// The dialog is disposed whichever result it returned.
				form.Dispose();
			}

			//изменяем заголовок страницы
			lb2.Text = Left2Box.Items[Left2Box.SelectedIndices[0]].Text;			
						
			//заполнение операций
			if(IsIf)
			{
				//для if
				if(Left2Box.SelectedItems[0].Text == "Ключ")
				{
					//для "ключ"
					OperationBox.Items.Add("равно");
					// Key conditions only test equality against a Key.
					OperationBox.Items.Add("не равно");
				}
				else if(Left1Box.SelectedItems[0].Text == "Ключ/СМС" && Left2Box.SelectedItems[0].Text != "Ключ")
				{
					//для всего "ключ\смс"
					OperationBox.Items.Add("получена");
					// An SMS condition either checks receipt alone ("получена") or compares its
					// parameter with a value.
					OperationBox.Items.Add("параметр равен");
					OperationBox.Items.Add("параметр не равен");
					OperationBox.Items.Add("параметр больше");
					OperationBox.Items.Add("параметр меньше");
				}
				else
				{
					//для всех остальных полей
					OperationBox.Items.Add("равно");
					// Variables, timers, device fields and date/time parts all support the four
					// comparisons.
					OperationBox.Items.Add("не равно");
					OperationBox.Items.Add("больше");
					OperationBox.Items.Add("меньше");
				}
			}
			else
			{
				//для then
				
				if(Left1Box.SelectedItems[0].Text == "Переменная")
				{
					//для переменной
					OperationBox.Items.Add("присвоить");
					// Variables can be assigned, increased or decreased. The last two mark the
					// operator as a formula in button1_Click.
					OperationBox.Items.Add("прибавить");
					OperationBox.Items.Add("вычесть");
				}
				else if(Left1Box.SelectedItems[0].Text == "Таймер")
				{
					//для таймера
					OperationBox.Items.Add("присвоить");
					OperationBox.Items.Add("прибавить");
					OperationBox.Items.Add("вычесть");
				}
				else if(Left1Box.SelectedItems[0].Text == "Ключ/СМС")
				{
					//для ключа/смс
					OperationBox.Items.Add("присвоить");
				}
				else if(Left1Box.SelectedItems[0].Text == "СМС")
				{
					//для смс
					OperationBox.Items.Add("послать");
					// An SMS is either sent alone or sent with a parameter taken from the
					// right-hand side.
					OperationBox.Items.Add("послать с параметром");
				}
				else
				{
					//для устройства
					Device d = MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device;

					// The chosen field is found by name. A HoldingRegister accepts assignment and
					// increase or decrease, while any other eligible field, such as a Coil,
					// accepts assignment only.
					foreach(DeviceField f in d.Type.Fields)
					{
						if(Left2Box.SelectedItems[0].Name == f.Name && f.FieldType == DataLib.FieldType.HoldingRegister)
						{
							OperationBox.Items.Add("присвоить");
							OperationBox.Items.Add("прибавить");
							OperationBox.Items.Add("вычесть");
						}
						else if(Left2Box.SelectedItems[0].Name == f.Name)
						{
							OperationBox.Items.Add("присвоить");
						}
					}
				}
			}

			//заполняем имена
			for(int i = 0; i < OperationBox.Items.Count; i++)
			{
				OperationBox.Items[i].Name = OperationBox.Items[i].Text;
			}

			// A single operation, such as "присвоить" for "Ключ/СМС" in action mode, is
			// preselected.
			if(OperationBox.Items.Count == 1)
			{
				OperationBox.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Reacts to the operation column. It decides whether a right-hand operand is needed and,
		/// if so, lists its possible sources.
		/// </summary>
		private void listBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			Right1Box.Items.Clear();
			Right2Box.Items.Clear();
			
			lb4.Text = "";
			lb5.Text = "";
			
			if(OperationBox.SelectedItems.Count == 0)
			{
				return;
			}
			
			Left1Box.BackColor = Color.White;           //~lb
			Left2Box.BackColor = Color.White;           //~lb
			OperationBox.BackColor = Color.White;       //~lb
			
			Right1Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			Right2Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			
			button1.Enabled = false;
			
			
			//изменяем заголовок страницы
			lb3.Text = OperationBox.Items[OperationBox.SelectedIndices[0]].Text;



			//заполнение для листа Триггеры
			if(OperationBox.SelectedItems[0].Text == "послать" || OperationBox.SelectedItems[0].Text == "получена")
			{
				// "послать" and "получена" take no right operand. The right columns stay empty but
				// turn white, and Готово is enabled at once.
				Right1Box.BackColor = Color.White;           //~lb
				Right2Box.BackColor = Color.White;           //~lb

				button1.Enabled = true;
			}
			else
			{
				// Whole dates and times can only be compared with a typed value, and a key only
				// with a Key. Every other operation gets the full source list.
				if(IsIf && (Left2Box.SelectedItems[0].Text == "Дата" || Left2Box.SelectedItems[0].Text == "Время"))
				{
					//если используется условие
					Right1Box.Items.Add(new ListViewItem("Значение", 0));
				}
				else if(Left2Box.SelectedItems[0].Text == "Ключ")
				{
					//если кнопка
					Right1Box.Items.Add(new ListViewItem("Ключ", 0));
				}
				else
				{
					// Any device can supply a right-hand field value, with icon 3 as on the left.
					foreach(object o in MainForm.DataBase)
					{
						if(o is Device)
						{
							Right1Box.Items.Add(new ListViewItem((o as Device).Name, 3));
						}
					}

					Right1Box.Items.Add(new ListViewItem("Значение", 0));
					Right1Box.Items.Add(new ListViewItem("Переменная", 0));
					Right1Box.Items.Add(new ListViewItem("Таймер", 0));
					Right1Box.Items.Add(new ListViewItem("ИК-команда", 0));
					// The SMS source appears only when the caller asked for the received SMS
					// parameter.
					if(ShowRcvSmsParam)
					{
						Right1Box.Items.Add(new ListViewItem("СМС", 0));
					}					
				}

				//заполняем имена
				for(int i = 0; i < Right1Box.Items.Count; i++)
				{
					Right1Box.Items[i].Name = Right1Box.Items[i].Text;
				}

				// A single source is preselected, for example "Значение" for a date condition, so
				// that its value dialog follows.
				if(Right1Box.Items.Count == 1)
				{
					Right1Box.Items[0].Selected = true;
				}							
			}
		}

		
		#region Interflow
		/// <summary>
		/// Reacts to the fourth column by filling the fifth with concrete values or by asking for a
		/// constant through a dialog.
		/// </summary>
		private void listBox4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Right2Box.Items.Clear();
			
			lb5.Text = "";
			
			// Deselecting the source leaves no value, so Готово is disabled.
			if(Right1Box.SelectedItems.Count == 0)
			{
				button1.Enabled = false;
				return;
			}
			
			Left1Box.BackColor = Color.White;           //~lb
			Left2Box.BackColor = Color.White;           //~lb
			OperationBox.BackColor = Color.White;       //~lb
			Right1Box.BackColor = Color.White;          //~lb
			
			Right2Box.BackColor = Color.FromArgb(255, 192, 192);          //~lb
			
			button1.Enabled = false;
			
			//изменяем заголовок страницы
			lb4.Text = Right1Box.SelectedItems[0].Text;

			//заполняем во внутренней области
			if(Right1Box.SelectedItems[0].Text == "Переменная")
			{
				//переменные
				foreach(object o in MainForm.DataBase)
				{
					if(o is Variable)
					{
						Right2Box.Items.Add((o as Variable).Name, 4);
					}
				}				
			}
			else if(Right1Box.SelectedItems[0].Text == "Таймер")
			{
				//таймеры
				foreach (object o in MainForm.DataBase)
				{
					if (o is DelayTimer)
					{
						Right2Box.Items.Add((o as DelayTimer).Name, 5);
					}
				}				
			}
			else if (Right1Box.SelectedItems[0].Text == "ИК-команда")
			{
				//ИК-команды
				if (MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device != null)
				{
					// IR commands are offered only when the left source is a device, and only
					// those whose DeviceName matches that device; otherwise the list stays empty.
					foreach (object o in MainForm.DataBase)
					{
						if (o is IRCommand)
						{
							if ((o as IRCommand).DeviceName == (MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device).Name)
							{
								Right2Box.Items.Add((o as IRCommand).Name, 2);
							}
						}
					}

				}
			}
			else if (Right1Box.SelectedItems[0].Text == "Ключ")
			{
				//кнопки
				foreach (object o in MainForm.DataBase)
				{
					// Every Key object in the database is listed.
					BaseObject obj = o as BaseObject;

					if (obj is Key)
					{
						Right2Box.Items.Add(obj.Name);
					}
				}
			}
			else if (Right1Box.SelectedItems[0].Text == "СМС")
			{
				//смс
				if(IsIf)
				{
					//смс - from
					foreach (object o in MainForm.DataBase)
					{
						BaseObject obj = o as BaseObject;

						if (obj is SMS)
						{
							Right2Box.Items.Add(obj.Name, 1);
						}
					}
				}
				else
				{
					//смс - to
					if(ShowRcvSmsParam)
					{
						// Condition mode lists SMS objects; action mode offers only the
						// received-parameter item, and only when ShowRcvSmsParam is set.
						Right2Box.Items.Add("Вх.СМС параметр", 1);
					}
				}
			}
			else if (Right1Box.SelectedItems[0].Text == "Значение")
			{
				// During the Load replay no dialog is shown; Load inserts the stored value itself.
				if(!IsEdit)
				{
					//значения
					if(IsIf && Left2Box.SelectedItems[0].Text == "Дата")
					{
						// On OK the chosen date is kept in SelectedDateTime and shown as text. On
						// Cancel the handler returns with Right2Box empty, so Готово stays
						// disabled.
						makeDateForm form = new makeDateForm();
						form.StartPosition = FormStartPosition.CenterParent;
						if (form.ShowDialog() == DialogResult.OK)
						{
							SelectedDateTime = form.dateTime;
							Right2Box.Items.Add(form.dateTime.GetString());
						}
						else if (form.DialogResult == DialogResult.Cancel)
						{
							form.Dispose();
							return;
						}
						form.Dispose();
					}
					else if (IsIf && Left2Box.SelectedItems[0].Text == "Время")
					{
						makeTimeForm form = new makeTimeForm();
						form.StartPosition = FormStartPosition.CenterParent;
						if (form.ShowDialog() == DialogResult.OK)
						{
							SelectedDateTime = form.dateTime;
							Right2Box.Items.Add(form.dateTime.GetString());
						}
						else if (form.DialogResult == DialogResult.Cancel)
						{
							form.Dispose();
							return;
						}
						form.Dispose();
					}
					else
					{
						// Constant entry is bounded and typed according to the left target before
						// the dialog opens.
						makeConstForm form = new makeConstForm();
						form.StartPosition = FormStartPosition.CenterParent;

						if (Left1Box.SelectedItems[0].Text == "Переменная")
						{
							Variable v = MainForm.DataBase.GetObjectByName(Left2Box.SelectedItems[0].Text) as Variable;

							// Int variables are limited to ±2147483646. Float variables get only
							// the type, and their bounds stay at the form's own defaults.
							if (v.DataType == DataLib.VariableDataType.Int)
							{
								form.ValueType = ConstType.Int;
								form.MinValue = -2147483646;
								form.MaxValue = 2147483646;
							}
							else if (v.DataType == DataLib.VariableDataType.Float)
							{
								form.ValueType = ConstType.Float;
							}

						}
						else if (Left1Box.SelectedItems[0].Text == "Таймер")
						{
							// Timer values are non-negative integers up to 2147483646.
							form.ValueType = ConstType.Int;
							form.MinValue = 0;
							form.MaxValue = 2147483646;
						}
						else if (Left1Box.SelectedItems[0].Text == "Дата/Время")
						{
							// Each date/time part gets its calendar range; for example Часы allows
							// 0 to 23 and День недели allows 1 to 7.
							switch (Left2Box.SelectedItems[0].Text)
							{
								case "День":
									form.ValueType = ConstType.Int;
									form.MinValue = 1;
									form.MaxValue = 31;
									break;
								case "Месяц":
									form.ValueType = ConstType.Int;
									form.MinValue = 1;
									form.MaxValue = 12;
									break;
								case "Год":
									form.ValueType = ConstType.Int;
									form.MinValue = 2010;
									form.MaxValue = 2100;
									break;
								case "Часы":
									form.ValueType = ConstType.Int;
									form.MinValue = 0;
									form.MaxValue = 23;
									break;
								case "Минуты":
									form.ValueType = ConstType.Int;
									form.MinValue = 0;
									form.MaxValue = 59;
									break;
								case "Секунды":
									form.ValueType = ConstType.Int;
									form.MinValue = 0;
									form.MaxValue = 59;
									break;
								case "День недели":
									form.ValueType = ConstType.Int;
									form.MinValue = 1;
									form.MaxValue = 7;
									break;
							}
						}
						else if (MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device != null)
						{					
							// The field with the chosen name supplies its own MinValue and
							// MaxValue, and its DataType selects between Int and Float entry.
							foreach (DeviceField f in (MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device).Type.Fields)
							{
								if (f.Name == Left2Box.Items[Left2Box.SelectedIndices[0]].Text)
								{
									form.MinValue = f.MinValue;
									form.MaxValue = f.MaxValue;
									
									switch (f.DataType)
									{
										case DataLib.FieldDataType.Int:
											form.ValueType = ConstType.Int;
											break;

										case DataLib.FieldDataType.Float:
											form.ValueType = ConstType.Float;
											break;
									}
								}
							}
						}
						else if(Left1Box.SelectedItems[0].Text == "СМС" || Left2Box.SelectedItems[0].Text == "Вх.СМС параметр")
						{
							// SMS parameter values are floats limited to ±10000000.
							form.ValueType = ConstType.Float;
							form.MinValue = -10000000;
							form.MaxValue = 10000000;
						}
						else if(Left1Box.SelectedItems[0].Text == "Ключ/СМС" || Left2Box.SelectedItems[0].Text != "Ключ")
						{
							form.ValueType = ConstType.Float;
							form.MinValue = -10000000;
							form.MaxValue = 10000000;
						}

						if (form.ShowDialog() == DialogResult.OK)
						{
							// The entered value is stored as its string form, and that text later
							// becomes RightOperand2.
							Right2Box.Items.Add(Convert.ToString(form.value));
						}
						else if (form.DialogResult == DialogResult.Cancel)
						{
							form.Dispose();
							return;
						}
						form.Dispose();
					}				
				
					//заполняем имена
					for(int i = 0; i < Right2Box.Items.Count; i++)
					{
						Right2Box.Items[i].Name = Right2Box.Items[i].Text;
					}
					// The new value item is selected so that listBox5_SelectedIndexChanged can
					// enable Готово.
					Right2Box.Items[0].Selected = true;
				}
			}
			else
			{
				//устройства - поля
				for (int i = 0; i < (MainForm.DataBase.GetObjectByName(Right1Box.SelectedItems[0].Text) as Device).Type.Fields.Count; i++)
				{
					// The public fields of the right-hand device are listed. The device is looked
					// up again by name for each field.
					if (((MainForm.DataBase.GetObjectByName(Right1Box.SelectedItems[0].Text) as Device).Type.Fields[i] as DeviceField).IsPublic)
					{
						Right2Box.Items.Add(((MainForm.DataBase.GetObjectByName(Right1Box.SelectedItems[0].Text) as Device).Type.Fields[i] as DeviceField).Name);
					}
				}
			}

			//заполняем имена
			for(int i = 0; i < Right2Box.Items.Count; i++)
			{
				Right2Box.Items[i].Name = Right2Box.Items[i].Text;
			}
			
			// A lone value is preselected.
			if(Right2Box.Items.Count == 1)
			{
				Right2Box.Items[0].Selected = true;
			}			
		}
		#endregion

		/// <summary>
		/// OK is enabled only here or for the no-value operations, and taken away when the value is
		/// deselected. That means the dialog can only finish when all required columns are chosen.
		/// </summary>
		private void listBox5_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no value chosen the chain is incomplete, so Готово is disabled.
			if(Right2Box.SelectedItems.Count == 0)
			{
				button1.Enabled = false;
				return;
			}
			
			Left1Box.BackColor = Color.White;           //~lb
			Left2Box.BackColor = Color.White;           //~lb
			OperationBox.BackColor = Color.White;       //~lb
			Right1Box.BackColor = Color.White;          //~lb
			Right2Box.BackColor = Color.White;          //~lb
			
			// All five columns are chosen, so every column turns white and Готово is enabled.
			button1.Enabled = true;
			
			//изменяем заголовок страницы
			lb5.Text = Right2Box.Items[Right2Box.SelectedIndices[0]].Text;
		}

		/// <summary>
		/// Turns the five selections into a new Operator, storing category strings, database object
		/// names, value text or a SpiderDateTime in the form that Load resolves again.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Only the left and operation columns are checked here. Setting DialogResult to None
			// keeps the dialog open, which button1's OK result would otherwise close.
			if(Left1Box.SelectedIndices.Count == 0 || Left2Box.SelectedIndices.Count == 0 || OperationBox.SelectedIndices.Count == 0)
			{
				MessageBox.Show("Оператор не сформирован", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.None;
				return;
			}

			// A new instance replaces any operator that was being edited, so the caller receives a
			// new object rather than a modified one.
			_operator = new Operator();
			_operator.IsIF = IsIf;

			//для левой части
			if(Left1Box.SelectedItems[0].Text == "Переменная")
			{
				// Category operators store the category text, with the chosen item's text as the
				// second operand, which Load later resolves through the database.
				_operator.LeftOperand1 = "Переменная";
				_operator.LeftOperand2 = Left2Box.SelectedItems[0].Text;
			}
			else if(Left1Box.SelectedItems[0].Text == "Таймер")
			{
				_operator.LeftOperand1 = "Таймер";
				_operator.LeftOperand2 = Left2Box.SelectedItems[0].Text;
			}
			else if(Left1Box.SelectedItems[0].Text == "Дата/Время")
			{
				_operator.LeftOperand1 = "Дата/Время";
				_operator.LeftOperand2 = Left2Box.SelectedItems[0].Text;
			}
			else if (Left1Box.SelectedItems[0].Text == "Ключ/СМС")
			{
				_operator.LeftOperand1 = "Ключ/СМС";
				_operator.LeftOperand2 = Left2Box.SelectedItems[0].Text;
			}
			else if (Left1Box.SelectedItems[0].Text == "СМС")
			{
				_operator.LeftOperand1 = "СМС";
				_operator.LeftOperand2 = Left2Box.SelectedItems[0].Text;
			}
			else
			{
				// A device operand stores the device name and the name of the matching field of
				// its type.
				_operator.LeftOperand1 = Left1Box.SelectedItems[0].Text;
				foreach(DeviceField f in (MainForm.DataBase.GetObjectByName(Left1Box.SelectedItems[0].Text) as Device).Type.Fields)
				{
					if(f.Name == Left2Box.Items[Left2Box.SelectedIndices[0]].Text)
					{
						_operator.LeftOperand2 = f.Name;
					}
				}
			}
			
			//для операции
			_operator.SignOperation = OperationBox.SelectedItems[0].Text;
			// Increase and decrease are marked as formulas; Load does not restore the right-hand
			// columns for these.
			if(OperationBox.SelectedItems[0].Text == "прибавить" || OperationBox.SelectedItems[0].Text == "вычесть")
			{
				_operator.IsFormula = true;			
			}
			else
			{
				_operator.IsFormula = false;
			}

			//для правой части
			if(OperationBox.SelectedItems[0].Text == "послать" || OperationBox.SelectedItems[0].Text == "получена")
			{
				// Operations without a right operand store null in both right-hand operands.
				_operator.RightOperand1 = null;
				_operator.RightOperand2 = null;
			}
			else if(Right1Box.SelectedItems[0].Text == "Переменная")
			{
				// Right-hand category sources are stored like the left ones: the category text,
				// then the chosen item text.
				_operator.RightOperand1 = "Переменная";
				_operator.RightOperand2 = Right2Box.SelectedItems[0].Text;
			}
			else if(Right1Box.SelectedItems[0].Text == "Таймер")
			{
				_operator.RightOperand1 = "Таймер";
				_operator.RightOperand2 = Right2Box.SelectedItems[0].Text;
			}
			else if (Right1Box.SelectedItems[0].Text == "Ключ")
			{
				_operator.RightOperand1 = "Ключ";
				_operator.RightOperand2 = Right2Box.SelectedItems[0].Text;
			}
			else if (Right1Box.SelectedItems[0].Text == "СМС")
			{
				_operator.RightOperand1 = "СМС";
				_operator.RightOperand2 = Right2Box.SelectedItems[0].Text;
			}
			else if (Right1Box.SelectedItems[0].Text == "ИК-команда")
			{
				_operator.RightOperand1 = "ИК-команда";
				_operator.RightOperand2 = Right2Box.SelectedItems[0].Text;
			}
			else if (Right1Box.SelectedItems[0].Text == "Значение")
			{
				_operator.RightOperand1 = "Значение";
				if (Left2Box.SelectedItems[0].Text == "Дата")
				{
					// This stores the SpiderDateTime object itself. It is set when the date or
					// time dialog returned OK, or from the stored value when editing.
					_operator.RightOperand2 = SelectedDateTime;
				}
				else if (Left2Box.SelectedItems[0].Text == "Время")
				{
					_operator.RightOperand2 = SelectedDateTime;
				}
				else
				{
					// Other constants are stored as their displayed text, for example "42".
					_operator.RightOperand2 = Right2Box.SelectedItems[0].Text;
				}
			}
			else
			{
				// A right-hand device stores its name and the name of the chosen field.
				_operator.RightOperand1 = Right1Box.SelectedItems[0].Text;
				foreach(DeviceField f in (MainForm.DataBase.GetObjectByName(Right1Box.SelectedItems[0].Text) as Device).Type.Fields)
				{
					if(f.Name == Right2Box.SelectedItems[0].Text)
					{
						_operator.RightOperand2 = f.Name;
					}
				}
			}
		}
	}
}
