/*
 * Dialog that, once shown, runs the chain of building the controller program and writing it, and
 * lists each stage as a line in StepsBox. Generator.MakeCode is given MainForm.DataBase and the
 * startup path, the compiler builds the code, and PLCDriver.SetLogic sends the resulting object
 * file. Each stage runs only if the one before it succeeded, and the close button is the form's
 * only button.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CodeGenerator;
using CompilerLib;
using CONFIGURATOR.Properties;

#endregion

namespace CONFIGURATOR
{
    public class makeProgramForm : Form
    {
        private Panel panel1;
        private Label label4;
        private PictureBox pictureBox1;
        private ListBox StepsBox;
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
            StepsBox = new ListBox();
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
            panel1.Size = new Size(468, 63);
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
            label4.Size = new Size(220, 18);
            label4.TabIndex = 9;
            label4.Text = "Запись программы в контроллер";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Image = Resources.adept_install1;
            pictureBox1.Location = new Point(419, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Padding = new Padding(5);
            pictureBox1.Size = new Size(47, 61);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // StepsBox
            // 
            StepsBox.HorizontalScrollbar = true;
            StepsBox.Location = new Point(12, 78);
            StepsBox.Name = "StepsBox";
            StepsBox.Size = new Size(444, 173);
            StepsBox.TabIndex = 15;
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(381, 273);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 16;
            button2.Text = "Закрыть";
            button2.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.backline2;
            pictureBox2.Location = new Point(-1, 262);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(795, 62);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 29;
            pictureBox2.TabStop = false;
            // 
            // makeProgramForm
            // 
            AcceptButton = button2;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(468, 308);
            Controls.Add(button2);
            Controls.Add(StepsBox);
            Controls.Add(panel1);
            Controls.Add(pictureBox2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "makeProgramForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Запись программы";
            Shown += new System.EventHandler(makeProgramForm_Shown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(pictureBox2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public makeProgramForm()
        {
            InitializeComponent();
        }

        #region CODE
        /// <summary>
        /// Генерация кода, компиляция и запись; каждый шаг выполняется, только если удался
        /// предыдущий. Вывод компилятора показывает главное окно по закрытии формы.
        /// </summary>
        private void makeProgramForm_Shown(object sender, System.EventArgs e)
        {
            // The work runs on the UI thread inside Shown, so the form is already painted but
            // stays unresponsive until the chain ends.
            Cursor = Cursors.WaitCursor;
            Step("Генерация кода...");
            if (!Generator.MakeCode(MainForm.DataBase, Application.StartupPath))
                Step("Не удалось сгенерировать код программы");
            else
            {
                Step("Код сгенерирован. Компиляция...");
                compiler.Build();
                // The build counts as failed only when the compiler log contains the exact
                // lowercase substring "error".
                if (compiler.logtext.Contains("error"))
                    Step("Ошибка компиляции, программа не записана (см. журнал)");
                else
                {
                    Step("Программа скомпилирована. Запись в контроллер...");
                    if (!MainForm.Service.PLCDriver.SetLogic(Application.StartupPath + @"\compiler\project\src\src.o"))
                        Step("Ошибка записи в контроллер: " + MainForm.Service.PLCDriver.ErrorMessage);
                    else
                        Step("Программа записана в контроллер");
                }
            }
            Cursor = Cursors.Default;
        }

        private void Step(string text)
        {
            StepsBox.Items.Add(text);
            // Refresh repaints the list at once; without it, the new line would not appear until
            // the Shown handler returned.
            StepsBox.Refresh();
        }
        #endregion
    }
}
