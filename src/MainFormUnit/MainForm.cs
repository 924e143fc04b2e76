/*
 * Builds a window where the user types an expression, edits a grid of named numeric variables and
 * presses a button to see either the result or an error message in a read-only box. On load the
 * form creates the shared Identifiers table, adds one sample row, binds the table to the grid and
 * records the decimal separator. The click handler then turns that table into a dictionary keyed
 * by lowercased name and passes it, with the expression text, to the syntax analyzer. The click
 * handler reads the table and separator that the Load handler sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace MainFormUnit
{
    public class MainForm : Form
    {
        internal DataGridView dataGridView1;
        internal RichTextBox richTextBox1;
        internal Button button1;
        internal TextBox textBox1;
        public void _ctor()
        {
        }
        internal void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dataGridView1 = new DataGridView();
            this.richTextBox1 = new RichTextBox();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // dataGridView1
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Top;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(334, 179);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // richTextBox1
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.Location = new Point(0, 179);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(334, 132);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "2 + 2 ^ (1 and 0 - 2 * not (50 = 10)) * Перем";
            // button1
            this.button1.Dock = DockStyle.Bottom;
            this.button1.Location = new Point(0, 288);
            this.button1.Name = "button1";
            this.button1.Size = new Size(334, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Вычислить";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // textBox1
            this.textBox1.Dock = DockStyle.Bottom;
            this.textBox1.Location = new Point(0, 268);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(334, 20);
            this.textBox1.TabIndex = 3;
            // MainForm
            this.ClientSize = new Size(334, 311);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(350, 350);
            this.Name = "MainForm";
            this.Text = "Вычислить выражение";
            this.Load += new EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public MainForm()
        {
            this._ctor();
            this.InitializeComponent();
        }
        internal void MainForm_Load(object sender, EventArgs e)
        {
            // Centers the form on the primary screen: with a screen 1920 pixels wide and a form
            // 350 pixels wide, Left = 960 - 175 = 785.
            Left = Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2;
            Top = Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2;
            MainFormUnit_implementation______.MainFormUnit_implementation______.Identifiers = new DataTable();
            var column1 = MainFormUnit_implementation______.MainFormUnit_implementation______.Identifiers.Columns.Add("Имя переменной");
            var column2 = MainFormUnit_implementation______.MainFormUnit_implementation______.Identifiers.Columns.Add("Значение");
            column1.Unique = true;
            // The value column holds doubles, so the grid rejects cell input that does not convert
            // to a number and reports it through DataError.
            column2.DataType = Type.GetType("System.Double");
            MainFormUnit_implementation______.MainFormUnit_implementation______.Identifiers.Rows.Add("Перем", 8);
            this.dataGridView1.DataSource = MainFormUnit_implementation______.MainFormUnit_implementation______.Identifiers;
            MainFormUnit_implementation______.MainFormUnit_implementation______.DecimalSeparator = SyntaxLexicalAnalyzers.SyntaxLexicalAnalyzers.GetDecimalSeparator();
        }
        internal void button1_Click(object sender, EventArgs e)
        {
            SyntaxLexicalAnalyzers.TSyntaxAnalyzer Analyzer = default(SyntaxLexicalAnalyzers.TSyntaxAnalyzer);
            Analyzer.InitFields();

            try
            {
                SortedDictionary<string, double> vars = new SortedDictionary<string, double>();
                double value = 0;
                foreach (DataRow row in MainFormUnit_implementation______.MainFormUnit_implementation______.Identifiers.Rows)
                {
                    // Both separators are mapped to the one detected on load, so "2.5" and "2,5"
                    // read the same. A cell that still fails to parse, such as an empty one,
                    // counts as 0.
                    var strvalue = row.ItemArray[1].ToString();
                    if (MainFormUnit_implementation______.MainFormUnit_implementation______.DecimalSeparator == '.')
                        strvalue = strvalue.Replace(',', '.');
                    else
                        strvalue = strvalue.Replace('.', ',');
                    if (!PABCSystem.PABCSystem.TryStrToFloat(strvalue, ref value))
                        value = 0;
                    // Names are lowercased before they are added. Two rows whose names differ only
                    // in case make Add throw, and its message is shown in textBox1.
                    vars.Add(PABCSystem.PABCSystem.LowerCase(row.ItemArray[0].ToString()), value);
                }
                textBox1.Text = PABCSystem.PABCSystem.FloatToStr(Analyzer.Calc(richTextBox1.Text, vars));
            }
            catch (Exception ex)
            {
                textBox1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Because a handler is attached, the grid does not show its own error dialog for rejected
        /// cell input.
        /// </summary>
        internal void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
