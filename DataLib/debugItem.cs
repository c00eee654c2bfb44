/*
 * Builds a WinForms group box for a Device held in data, titled with the device name, with one
 * label and one empty text box per field of its type. Rows are stacked 20 pixels apart and the
 * text boxes are kept in creation order so they line up with the fields.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace DataLib
{
    public class debugItem
    {
        public const int width = 200; 
        public object data; 
        /// <summary>
        /// Text boxes made by CreateViewer, one per field in field order; repeated calls append
        /// more rows without clearing earlier ones.
        /// </summary>
        ArrayList textBoxes = new ArrayList();


        public void CreateViewer(Control parentConteiner, int top, int left)
        {
            // For any other data, including null, nothing is created.
            if (data is Device)
            {
                // 20 pixels per field plus 40 for the caption and margin; for example, 3 fields
                // give a height of 100.
                int height = (data as Device).Type.Fields.Count*20 + 40;
                GroupBox gb = new GroupBox();
                gb.Parent = parentConteiner;
                gb.Top = top;
                gb.Left = left;
                gb.Size = new Size(width, height);
                gb.Text = (data as Device).Name;
                for (int i = 0; i < (data as Device).Type.Fields.Count; i++)
                {
                    Label label = new Label();
                    label.AutoSize = true;
                    label.Parent = gb;
                    // The row offset matches the label's, so field i's label and text box share
                    // one line at y = 20 + 20·i.
                    label.Top = 20 + 20 * i;
                    label.Left = 5;
                    label.Text = ((data as Device).Type.Fields[i] as DeviceField).Name;
                    TextBox tb = new TextBox();
                    tb.Parent = gb;
                    tb.Top = 20 + 20 * i;
                    tb.Left = 80;
                    textBoxes.Add(tb);
                }
                gb.Show();

            }
        }

        public void ReadValues()
        {
        }

        public void WriteValue()
        {
        }
    }
}
