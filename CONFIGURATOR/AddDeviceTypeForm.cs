/*
 * Edits an existing device type in place: the name is shown read-only, while the polling frequency
 * and each field's settings can be changed. Load fills the grid with one row per entry of
 * typeToShow.Fields, in list order. The user cannot add or delete rows, so row i always stays
 * paired with Fields[i]. The OK click reads the rows back into those same field objects by that
 * index. The OK button's DialogResult then closes the dialog with OK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;
using DataLib;

#endregion

namespace CONFIGURATOR
{
    public class AddDeviceTypeForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private Label label1;
        private TextBox NameBox;
        private Label label2;
        private NumericUpDown FrequencyBox;
        private DataGridView FieldsGrid;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColAddress;
        private DataGridViewComboBoxColumn ColDataType;
        private DataGridViewComboBoxColumn ColFieldType;
        private DataGridViewTextBoxColumn ColMin;
        private DataGridViewTextBoxColumn ColMax;
        private DataGridViewCheckBoxColumn ColPublic;
        private DataGridViewTextBoxColumn ColA;
        private DataGridViewTextBoxColumn ColB;
        private Button button3;
        private Button button2;
        private PictureBox pictureBox2;
        /// <summary>
        /// Must be assigned before the form is shown, because Load reads it at once.
        /// </summary>
        public DeviceType typeToShow;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new Panel();
            label4 = new Label();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            NameBox = new TextBox();
            label2 = new Label();
            FrequencyBox = new NumericUpDown();
            FieldsGrid = new DataGridView();
            ColName = new DataGridViewTextBoxColumn();
            ColAddress = new DataGridViewTextBoxColumn();
            ColDataType = new DataGridViewComboBoxColumn();
            ColFieldType = new DataGridViewComboBoxColumn();
            ColMin = new DataGridViewTextBoxColumn();
            ColMax = new DataGridViewTextBoxColumn();
            ColPublic = new DataGridViewCheckBoxColumn();
            ColA = new DataGridViewTextBoxColumn();
            ColB = new DataGridViewTextBoxColumn();
            button3 = new Button();
            button2 = new Button();
            pictureBox2 = new PictureBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(FrequencyBox)).BeginInit();
            ((ISupportInitialize)(FieldsGrid)).BeginInit();
            ((ISupportInitialize)(pictureBox2)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.BackgroundImage = Resources.superblueback21;
            panel1.BackgroundImageLayout = ImageLayout.None;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(label4);
            panel1.Controls.Add(pictureBox1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(668, 63);
            panel1.TabIndex = 11;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            label4.ForeColor = Color.White;
            label4.Location = new Point(12, 20);
            label4.Name = "label4";
            label4.Size = new Size(110, 18);
            label4.TabIndex = 9;
            label4.Text = "Тип устройства";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.edit1;
            pictureBox1.Location = new Point(619, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Padding = new Padding(5);
            pictureBox1.Size = new Size(47, 61);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 78);
            label1.Name = "label1";
            label1.Size = new Size(26, 13);
            label1.TabIndex = 14;
            label1.Text = "Тип";
            // 
            // NameBox
            // 
            NameBox.Location = new Point(130, 75);
            NameBox.Name = "NameBox";
            NameBox.ReadOnly = true;
            NameBox.Size = new Size(300, 20);
            NameBox.TabIndex = 15;
            NameBox.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 104);
            label2.Name = "label2";
            label2.Size = new Size(90, 13);
            label2.TabIndex = 16;
            label2.Text = "Частота опроса";
            // 
            // FrequencyBox
            // 
            FrequencyBox.Location = new Point(130, 101);
            FrequencyBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            FrequencyBox.Name = "FrequencyBox";
            FrequencyBox.Size = new Size(100, 20);
            FrequencyBox.TabIndex = 17;
            // 
            // FieldsGrid
            // 
            FieldsGrid.AllowUserToAddRows = false;
            FieldsGrid.AllowUserToDeleteRows = false;
            FieldsGrid.BackgroundColor = Color.White;
            FieldsGrid.Columns.AddRange(new DataGridViewColumn[] {
            ColName,
            ColAddress,
            ColDataType,
            ColFieldType,
            ColMin,
            ColMax,
            ColPublic,
            ColA,
            ColB});
            FieldsGrid.Location = new Point(12, 132);
            FieldsGrid.Name = "FieldsGrid";
            FieldsGrid.RowHeadersVisible = false;
            FieldsGrid.Size = new Size(644, 200);
            FieldsGrid.TabIndex = 18;
            // 
            // ColName
            // 
            ColName.HeaderText = "Поле";
            ColName.Name = "ColName";
            ColName.ReadOnly = true;
            ColName.Width = 140;
            // 
            // ColAddress
            // 
            ColAddress.HeaderText = "Адрес";
            ColAddress.Name = "ColAddress";
            ColAddress.ValueType = typeof(int);
            ColAddress.Width = 50;
            // 
            // ColDataType
            // 
            ColDataType.HeaderText = "Данные";
            ColDataType.Items.AddRange(Enum.GetNames(typeof(FieldDataType)));
            ColDataType.Name = "ColDataType";
            ColDataType.Width = 65;
            // 
            // ColFieldType
            // 
            ColFieldType.HeaderText = "Тип поля";
            ColFieldType.Items.AddRange(Enum.GetNames(typeof(FieldType)));
            ColFieldType.Name = "ColFieldType";
            ColFieldType.Width = 120;
            // 
            // ColMin
            // 
            ColMin.HeaderText = "Мин";
            ColMin.Name = "ColMin";
            ColMin.ValueType = typeof(int);
            ColMin.Width = 50;
            // 
            // ColMax
            // 
            ColMax.HeaderText = "Макс";
            ColMax.Name = "ColMax";
            ColMax.ValueType = typeof(int);
            ColMax.Width = 50;
            // 
            // ColPublic
            // 
            ColPublic.HeaderText = "Общее";
            ColPublic.Name = "ColPublic";
            ColPublic.Width = 50;
            // 
            // ColA
            // 
            ColA.HeaderText = "A";
            ColA.Name = "ColA";
            ColA.ValueType = typeof(double);
            ColA.Width = 55;
            // 
            // ColB
            // 
            ColB.HeaderText = "B";
            ColB.Name = "ColB";
            ColB.ValueType = typeof(double);
            ColB.Width = 55;
            // 
            // button3
            // 
            button3.DialogResult = DialogResult.Cancel;
            button3.Location = new Point(581, 353);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 20;
            button3.Text = "Отмена";
            button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(500, 353);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 19;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 342);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // AddDeviceTypeForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(668, 388);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(FieldsGrid);
            Controls.Add(FrequencyBox);
            Controls.Add(label2);
            Controls.Add(NameBox);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddDeviceTypeForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Тип устройства";
            Load += new System.EventHandler(AddDeviceTypeForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(FrequencyBox)).EndInit();
            ((ISupportInitialize)(FieldsGrid)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public AddDeviceTypeForm()
        {
            InitializeComponent();
        }

        #region CODE
        /// <summary>
        /// typeToShow задаётся до показа формы; строки таблицы идут в порядке typeToShow.Fields.
        /// Имена полей не меняются: по ним сценарии находят поля.
        /// </summary>
        private void AddDeviceTypeForm_Load(object sender, System.EventArgs e)
        {
            NameBox.Text = typeToShow.Name;
            // FrequencyBox accepts 0 to 100000; a stored frequency outside that range makes this
            // assignment throw.
            FrequencyBox.Value = typeToShow.Frequency;
            foreach (DeviceField f in typeToShow.Fields)
            {
                // The arguments follow the order of the Columns.AddRange call. The enums are
                // passed as names so they match the combo items built with Enum.GetNames.
                FieldsGrid.Rows.Add(f.Name, f.Address, f.DataType.ToString(), f.FieldType.ToString(),
                                    f.MinValue, f.MaxValue, f.IsPublic, f.A, f.B);
            }
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // Commits the cell still being edited, so the last typed value is included in what the
            // loop reads.
            FieldsGrid.EndEdit();
            typeToShow.Frequency = (int)FrequencyBox.Value;
            // Row i is read for field i; this holds only because rows were added in Fields order
            // and cannot be added or removed.
            for (int i = 0; i < typeToShow.Fields.Count; i++)
            {
                DeviceField f = typeToShow.Fields[i] as DeviceField;
                DataGridViewCellCollection cells = FieldsGrid.Rows[i].Cells;
                f.Address = Convert.ToInt32(cells[ColAddress.Index].Value);
                // The combo cell stores the enum member's name, and Enum.Parse maps that name back
                // to the value.
                f.DataType = (FieldDataType)Enum.Parse(typeof(FieldDataType), (string)cells[ColDataType.Index].Value);
                f.FieldType = (FieldType)Enum.Parse(typeof(FieldType), (string)cells[ColFieldType.Index].Value);
                f.MinValue = Convert.ToInt32(cells[ColMin.Index].Value);
                f.MaxValue = Convert.ToInt32(cells[ColMax.Index].Value);
                f.IsPublic = Convert.ToBoolean(cells[ColPublic.Index].Value);
                f.A = Convert.ToDouble(cells[ColA.Index].Value);
                f.B = Convert.ToDouble(cells[ColB.Index].Value);
            }
        }
        #endregion
    }
}
