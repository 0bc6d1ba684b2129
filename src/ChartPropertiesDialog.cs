using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

/// <summary>
/// Property grid over a chart; every change applies to the chart at once.
/// </summary>
internal sealed class ChartPropertiesDialog : Form
{
  private readonly PropertyGrid propertyGrid = new PropertyGrid();

  public ChartPropertiesDialog()
  {
    this.propertyGrid.Dock = DockStyle.Fill;
    this.Controls.Add(this.propertyGrid);
    this.ClientSize = new Size(360, 480);
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Properties";
  }

  /// <summary>
  /// Hands over the chart to edit.
  /// </summary>
  internal void SetChart(Chart chart)
  {
    this.propertyGrid.SelectedObject = chart;
  }
}
