/*
 * Dialog that lists every device type in MainForm.Service.DeviceTypeArray with its name, ID and
 * polling frequency, and below that the fields of the selected type. Load fills the upper list and
 * selects its first row, which raises SelectedIndexChanged and so fills the field list for that
 * type at once. Each later selection clears the field list and refills it from the type at the
 * same index in the array. Both lists therefore rely on TypesList rows staying in array order, and
 * nothing here sorts or removes rows.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CONFIGURATOR.Properties;
using DataLib;

#endregion

namespace CONFIGURATOR
{
    public class showTypeForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private Label label1;
        private ListView TypesList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label label2;
        private ListView FieldsList;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private Button button2;
        private PictureBox pictureBox2;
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
            TypesList = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            label2 = new Label();
            FieldsList = new ListView();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            columnHeader9 = new ColumnHeader();
            columnHeader10 = new ColumnHeader();
            columnHeader11 = new ColumnHeader();
            columnHeader12 = new ColumnHeader();
            button2 = new Button();
            pictureBox2 = new PictureBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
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
            panel1.Size = new Size(608, 63);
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
            label4.Size = new Size(120, 18);
            label4.TabIndex = 9;
            label4.Text = "Типы устройств";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.kfm3;
            pictureBox1.Location = new Point(559, 0);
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
            label1.Location = new Point(12, 74);
            label1.Name = "label1";
            label1.Size = new Size(29, 13);
            label1.TabIndex = 14;
            label1.Text = "Типы";
            // 
            // TypesList
            // 
            TypesList.Columns.AddRange(new ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3});
            TypesList.FullRowSelect = true;
            TypesList.HideSelection = false;
            TypesList.Location = new Point(12, 90);
            TypesList.MultiSelect = false;
            TypesList.Name = "TypesList";
            TypesList.Size = new Size(584, 120);
            TypesList.TabIndex = 15;
            TypesList.UseCompatibleStateImageBehavior = false;
            TypesList.View = View.Details;
            TypesList.SelectedIndexChanged += new System.EventHandler(TypesList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Тип";
            columnHeader1.Width = 380;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "ID типа";
            columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Частота опроса";
            columnHeader3.Width = 100;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 220);
            label2.Name = "label2";
            label2.Size = new Size(35, 13);
            label2.TabIndex = 16;
            label2.Text = "Поля типа";
            // 
            // FieldsList
            // 
            FieldsList.Columns.AddRange(new ColumnHeader[] {
            columnHeader4,
            columnHeader5,
            columnHeader6,
            columnHeader7,
            columnHeader8,
            columnHeader9,
            columnHeader10,
            columnHeader11,
            columnHeader12});
            FieldsList.FullRowSelect = true;
            FieldsList.Location = new Point(12, 236);
            FieldsList.Name = "FieldsList";
            FieldsList.Size = new Size(584, 160);
            FieldsList.TabIndex = 17;
            FieldsList.UseCompatibleStateImageBehavior = false;
            FieldsList.View = View.Details;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "Поле";
            columnHeader4.Width = 130;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "Адрес";
            columnHeader5.Width = 50;
            // 
            // columnHeader6
            // 
            columnHeader6.Text = "Данные";
            columnHeader6.Width = 55;
            // 
            // columnHeader7
            // 
            columnHeader7.Text = "Тип поля";
            columnHeader7.Width = 110;
            // 
            // columnHeader8
            // 
            columnHeader8.Text = "Мин";
            columnHeader8.Width = 45;
            // 
            // columnHeader9
            // 
            columnHeader9.Text = "Макс";
            columnHeader9.Width = 45;
            // 
            // columnHeader10
            // 
            columnHeader10.Text = "Общее";
            columnHeader10.Width = 50;
            // 
            // columnHeader11
            // 
            columnHeader11.Text = "A";
            columnHeader11.Width = 40;
            // 
            // columnHeader12
            // 
            columnHeader12.Text = "B";
            columnHeader12.Width = 40;
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(521, 418);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 18;
            button2.Text = "Закрыть";
            button2.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 407);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // showTypeForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(608, 453);
            Controls.Add(button2);
            Controls.Add(FieldsList);
            Controls.Add(label2);
            Controls.Add(TypesList);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "showTypeForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Типы устройств";
            Load += new System.EventHandler(showTypeForm_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public showTypeForm()
        {
            InitializeComponent();
        }

        #region CODE
        private void showTypeForm_Load(object sender, System.EventArgs e)
        {
            foreach (DeviceType t in MainForm.Service.DeviceTypeArray)
            {
                TypesList.Items.Add(new ListViewItem(new string[] { t.Name, t.TypeID.ToString(), t.Frequency.ToString() }));
            }
            // With no types, both lists stay empty; otherwise selecting row 0 runs the handler
            // below before the dialog is shown.
            if (TypesList.Items.Count > 0)
                TypesList.Items[0].Selected = true;
        }

        private void TypesList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FieldsList.Items.Clear();
            // A ListView raises this event with nothing selected while the selection moves from
            // one row to another, so the list is cleared first and then left empty. MultiSelect is
            // off, so index 0 is the only selected row.
            if (TypesList.SelectedIndices.Count == 0)
                return;
            // Строки списка идут в порядке DeviceTypeArray.
            foreach (DeviceField f in (MainForm.Service.DeviceTypeArray[TypesList.SelectedIndices[0]] as DeviceType).Fields)
            {
                // Nine values per row, in column order; IsPublic shows as yes or no and every
                // other value uses its ToString.
                FieldsList.Items.Add(new ListViewItem(new string[] {
                    f.Name, f.Address.ToString(), f.DataType.ToString(), f.FieldType.ToString(),
                    f.MinValue.ToString(), f.MaxValue.ToString(), f.IsPublic ? "да" : "нет",
                    f.A.ToString(), f.B.ToString() }));
            }
        }
        #endregion
    }
}
