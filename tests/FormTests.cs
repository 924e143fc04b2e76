/*
 * Drives MainForm through its controls. Each test calls Program.Run, shows a new form and closes
 * it in Dispose. Parallel runs are switched off for the assembly because the tests share static
 * state, such as the variable table in Vars. The tests check the initial layout, the value or
 * error text that button1 puts into textBox1, and how edits to the grid rows are treated.
 */
using System;
using System.Windows.Forms;
using ExpressionEvaluation;
using MainFormUnit;
using Xunit;
using Vars = MainFormUnit_implementation______.MainFormUnit_implementation______;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormTests : IDisposable
{
    readonly MainForm form;

    public FormTests()
    {
        Program.Run();
        form = new MainForm();
        form.Show();
    }

    public void Dispose()
    {
        form.Close();
    }

    [Fact]
    public void StartShowsTheCentredWindowWithTheSampleVariable()
    {
        Assert.Equal("Вычислить выражение", form.Text);
        // The window must be centred horizontally on the primary screen.
        Assert.Equal(Screen.PrimaryScreen.Bounds.Width / 2 - form.Width / 2, form.Left);
        Assert.Equal("Перем", form.dataGridView1.Rows[0].Cells[0].Value);
        Assert.Equal(8.0, form.dataGridView1.Rows[0].Cells[1].Value);
        Assert.Equal("2 + 2 ^ (1 and 0 - 2 * not (50 = 10)) * Перем", form.richTextBox1.Text);
        Assert.True(form.textBox1.ReadOnly);
    }

    [Fact]
    public void ButtonShowsTheValueOfTheDefaultExpression()
    {
        form.button1.PerformClick();
        // The default expression with Перем = 8 must give "4".
        Assert.Equal("4", form.textBox1.Text);
    }

    [Fact]
    public void ButtonShowsTheErrorText()
    {
        form.richTextBox1.Text = "y+1";
        form.button1.PerformClick();
        Assert.Equal("Необъявленная переменная \"y\" в позиции 1", form.textBox1.Text);
    }

    [Fact]
    public void NewRowsAreVariablesAndAnEmptyValueCountsAsZero()
    {
        // Rows added straight to the bound table count as variables.
        Vars.Identifiers.Rows.Add("Z", 3);
        Vars.Identifiers.Rows.Add("e", null);
        form.richTextBox1.Text = "z * 2 + E";
        form.button1.PerformClick();
        // "z" finds "Z" and "E" finds "e", while the null value counts as zero: 3 * 2 + 0 = 6.
        Assert.Equal("6", form.textBox1.Text);
    }

    [Fact]
    public void TextThatIsNoNumberIsRefused()
    {
        DataGridView grid = form.dataGridView1;
        grid.CurrentCell = grid.Rows[0].Cells[1];
        grid.BeginEdit(true);
        grid.EditingControl.Text = "abc";
        // A non-numeric edit must leave the stored 8.0 unchanged.
        grid.EndEdit();
        Assert.Equal(8.0, Vars.Identifiers.Rows[0][1]);
    }
}
