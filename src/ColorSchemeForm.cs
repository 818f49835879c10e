/*
 * Shows a dialog for picking one of ten fixed color schemes, with a three-row preview of grid
 * cells that is recolored whenever the selection changes. Load fills the combo box and selects the
 * entry matching the name passed to the constructor. It then builds twenty-one CellPanelCS cells,
 * using colors taken from that entry. Each selection change writes the scheme's colors into static
 * CellPanelCS fields, which every CellPanelCS instance shares, then recolors the preview cells and
 * the form background. The chosen name and form color stay in the public currScheme and formColor
 * fields, while OK and Cancel only set DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hitori
{
    public class ColorSchemeForm : Form {

        #region Designer stuff

        /// <summary>
        /// Only forwards to the base class; WinForms disposes the controls in Controls along with
        /// the form, including the preview cells added in Load.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the preview area at the top is left empty here and filled in
        /// Load (y 22 to 107), the combo box sits at y 134, the buttons at y 160 and the help
        /// labels below them. OK closes the dialog through its DialogResult property alone, while
        /// Cancel goes through button1_Click.
        /// </summary>
        private void InitializeComponent() {
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 248);
            this.label3.Size = new System.Drawing.Size(208, 24);
            this.label3.Text = "Press OK to save changes.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 200);
            this.label2.Size = new System.Drawing.Size(208, 48);
            this.label2.Text = "Select a color scheme in the drop down menu above. The example will be automatically updated. ";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(152, 160);
            this.button1.Size = new System.Drawing.Size(72, 24);
            this.button1.Text = "Cancel";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(72, 160);
            this.button2.Size = new System.Drawing.Size(72, 24);
            this.button2.Text = "OK";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 115);
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.Text = "Scheme:";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(15, 134);
            this.comboBox1.Size = new System.Drawing.Size(210, 21);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // ColorSchemeForm
            // 
            this.ClientSize = new System.Drawing.Size(240, 280);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Text = "Color scheme";
            this.Load += new System.EventHandler(this.ColorSchemeForm_Load);
        }
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        #endregion

        /// <summary>
        /// Starts as the constructor argument and is overwritten with the scheme's name on every
        /// selection change, so after the dialog closes it holds the last choice.
        /// </summary>
        public string currScheme;
        /// <summary>
        /// Form background of the last selected scheme; it stays default(Color) until a selection
        /// change happens.
        /// </summary>
        public Color formColor;

        /// <summary>
        /// The combo box is still empty at this point, so the name stored here is matched against
        /// the list later, in Load.
        /// </summary>
        public ColorSchemeForm(string currScheme) {
            InitializeComponent();
            this.currScheme = currScheme;
        }

        private void ColorSchemeForm_Load(object sender, EventArgs e) {
            // The ten schemes are built anew each time the form loads; the combo box shows and
            // matches each item by its ToString.
            ColorScheme cs0 = new ColorScheme(Color.Black, Color.White, "Default", Color.WhiteSmoke);
            ColorScheme cs1 = new ColorScheme(Color.FromArgb(128, 1, 0), Color.FromArgb(194, 191, 165), "Brick", Color.FromArgb(232, 225, 206));
            ColorScheme cs2 = new ColorScheme(Color.FromArgb(1, 128, 128), Color.FromArgb(213, 204, 187), "Desert", Color.FromArgb(216, 204, 174));
            ColorScheme cs3 = new ColorScheme(Color.FromArgb(131, 75, 131), Color.FromArgb(144, 176, 168), "Eggplant", Color.FromArgb(168, 208, 201));
            ColorScheme cs4 = new ColorScheme(Color.FromArgb(128, 0, 0), Color.FromArgb(230, 216, 174), "Maple", Color.FromArgb(240, 230, 194));
            comboBox1.Items.Add(cs0);
            comboBox1.Items.Add(cs1);
            comboBox1.Items.Add(cs2);
            comboBox1.Items.Add(cs3);
            comboBox1.Items.Add(cs4);
            ColorScheme cs5 = new ColorScheme(Color.FromArgb(1, 14, 133), Color.FromArgb(136, 192, 184), "Marine", Color.FromArgb(167, 217, 211));
            ColorScheme cs6 = new ColorScheme(Color.FromArgb(73, 65, 97), Color.FromArgb(168, 152, 144), "Plum", Color.FromArgb(198, 182, 178));
            ColorScheme cs7 = new ColorScheme(Color.FromArgb(79, 102, 126), Color.FromArgb(131, 153, 177), "Rainy day", Color.FromArgb(171, 189, 209));
            ColorScheme cs8 = new ColorScheme(Color.FromArgb(159, 97, 113), Color.FromArgb(207, 175, 183), "Rose", Color.FromArgb(233, 201, 208));
            ColorScheme cs9 = new ColorScheme(Color.FromArgb(128, 128, 0), Color.FromArgb(222, 222, 160), "Wheat", Color.FromArgb(238, 238, 200));
            comboBox1.Items.Add(cs5);
            comboBox1.Items.Add(cs6);
            comboBox1.Items.Add(cs7);
            comboBox1.Items.Add(cs8);
            comboBox1.Items.Add(cs9);
            // Linear search for the entry whose text equals currScheme; for example, "Brick"
            // matches at i = 1. Setting SelectedIndex raises SelectedIndexChanged at once, which
            // applies the colors and form background before any preview cell exists, so that
            // handler's loop finds no cells yet. The demo below reads SelectedItem, so it depends
            // on a match being found here.
            for (int i = 0; i < comboBox1.Items.Count; i++) {
                if (comboBox1.Items[i].ToString().Equals(currScheme)) {
                    comboBox1.SelectedIndex = i;
                    break;
                }
            }
            // Lets pending messages, such as the repaint for the new form background, be handled
            // before the preview is built.
            Application.DoEvents();

            // draw demo
            ColorScheme c = (ColorScheme) comboBox1.SelectedItem;
            // The static colors are set again straight from the selection, and boardsize is set,
            // all before any CellPanelCS is constructed below.
            CellPanelCS.boardsize = 7;
            CellPanelCS.colBackground = c.colBackground;
            CellPanelCS.colNumber = c.colNumber;
            CellPanelCS.borderPen.Color = c.colNumber;
            CellPanelCS.borderPenInv.Color = c.colNumber;
            CellPanelCS.textBrush.Color = c.colNumber;
            CellPanelCS.textBrushInv.Color = c.colBackground;
            // first line
            CellPanelCS p = new CellPanelCS(1, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(22, 22);
            // inverted is set before the back color is chosen, so an inverted cell gets colNumber
            // as its background; in the first row only the two end cells are inverted.
            p.inverted = true;
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            // Keeps each cell above the form's other controls in the z-order.
            p.BringToFront();
            p = new CellPanelCS(1, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(50, 22);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(2, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(78, 22);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(6, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(106, 22);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(3, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(134, 22);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(8, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(162, 22);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(4, 0, 0);
            p.Size = new Size(29, 28);
            p.Location = new Point(190, 22);
            p.inverted = true;
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            // second line
            p = new CellPanelCS(1, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(22, 50);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(8, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(50, 50);
            p.inverted = true;
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(8, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(78, 50);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(8, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(106, 50);
            p.inverted = true;
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(6, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(134, 50);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(5, 0, 0);
            p.Size = new Size(28, 28);
            p.Location = new Point(162, 50);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(4, 0, 0);
            p.Size = new Size(29, 28);
            p.Location = new Point(190, 50);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            // third line
            p = new CellPanelCS(5, 0, 0);
            p.Size = new Size(28, 29);
            p.Location = new Point(22, 78);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(8, 0, 0);
            p.Size = new Size(28, 29);
            p.Location = new Point(50, 78);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(8, 0, 0);
            p.Size = new Size(28, 29);
            p.Location = new Point(78, 78);
            p.inverted = true;
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(3, 0, 0);
            p.Size = new Size(28, 29);
            p.Location = new Point(106, 78);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(2, 0, 0);
            p.Size = new Size(28, 29);
            p.Location = new Point(134, 78);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(1, 0, 0);
            p.Size = new Size(28, 29);
            p.Location = new Point(162, 78);
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
            p = new CellPanelCS(4, 0, 0);
            p.Size = new Size(29, 29);
            p.Location = new Point(190, 78);
            p.inverted = true;
            if (p.inverted) p.BackColor = c.colNumber;
            else p.BackColor = c.colBackground;
            this.Controls.Add(p);
            p.BringToFront();
        }

        private void button1_Click(object sender, EventArgs e) {
            // Setting DialogResult on a modal form closes it with Cancel as the result.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Pushes the chosen scheme's colors into the static CellPanelCS fields; because they are
        /// static, every CellPanelCS instance sees the new colors, not only the preview cells.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {

            ColorScheme c = (ColorScheme) comboBox1.SelectedItem;

            // change colors
            CellPanelCS.colBackground = c.colBackground;
            CellPanelCS.colNumber = c.colNumber;
            CellPanelCS.borderPen.Color = c.colNumber;
            CellPanelCS.borderPenInv.Color = c.colNumber;
            CellPanelCS.textBrush.Color = c.colNumber;
            CellPanelCS.textBrushInv.Color = c.colBackground;
            // remember
            this.currScheme = c.name;
            
            // Handles pending messages before the preview cells are recolored.
            Application.DoEvents();

            foreach (Control ctrl in this.Controls) {
                // This is an exact type match. Labels, the combo box, the buttons and any subclass
                // of CellPanelCS are skipped.
                if (ctrl.GetType().Equals(typeof(CellPanelCS))) {
                    CellPanelCS cell = (CellPanelCS) ctrl;
                    // Same rule as in Load: inverted cells take the number color and the rest take
                    // the background color.
                    if (cell.inverted) cell.BackColor = CellPanelCS.colNumber;
                    else cell.BackColor = CellPanelCS.colBackground;

                }
            }

            // and form
            this.BackColor = c.formColor;
            // Stored as well as applied, so the color can still be read after the form closes.
            this.formColor = c.formColor;
        }
    }
}
