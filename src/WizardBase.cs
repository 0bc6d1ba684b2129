/*
 * Runs a step-by-step dialog whose subclasses react through handler lists rather than overrides.
 * Loading jumps to step 1; Back moves down one step, and Next below the last step lets the next
 * handlers veto before moving up one. Every move updates the Back and Next buttons and then raises
 * the step-changed handlers with the direction. Subclasses must call SetLastStep before the form
 * loads, since lastStep alone decides when Next finishes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Base of the wizards: a header with image and step title, and Help, Back, Next and Cancel
/// buttons. Steps count from 1. Next on the last step acts as Finish: the finishing handlers may
/// cancel it, then the finish handlers run and the dialog closes with OK.
/// </summary>
internal class WizardBase : DataForm {
  protected Panel HeaderPanel;
  protected Panel HeaderImage;
  protected Label HeaderLabel;
  protected Panel ButtonPanel;
  protected Button BackButton;
  protected Button NextButton;
  protected Button WizardHelpButton;
  protected Button CloseButton;
  /// <summary>
  /// Used only in the header text; lastStep, not this, decides the Finish label and when Next
  /// closes.
  /// </summary>
  private int stepCount;
  private int lastStep;
  private int currentStep;
  private StepHandler stepChanged;
  private CancelEventHandler nextHandlers;
  private CancelEventHandler finishingHandlers;
  private EventHandler finishHandlers;

  public WizardBase() {
    InitializeComponent();
  }

  protected void SetStepCount(int count) {
    this.stepCount = count;
  }

  protected void SetLastStep(int step) {
    this.lastStep = step;
  }

  /// <summary>
  /// Shows the title with the step's place, e.g. "Options (3/3)".
  /// </summary>
  protected void SetStepTitle(string title) {
    // Reads currentStep when called, so call it from a step-changed handler, after GoToStep has
    // already stored the new step.
    this.HeaderLabel.Text = title + " (" + this.currentStep + "/" + this.stepCount + ")";
  }

  protected int GetCurrentStep() {
    return this.currentStep;
  }

  protected void AddStepChangedHandler(StepHandler handler) {
    this.stepChanged += handler;
  }

  protected void AddNextHandler(CancelEventHandler handler) {
    this.nextHandlers += handler;
  }

  protected void AddFinishingHandler(CancelEventHandler handler) {
    this.finishingHandlers += handler;
  }

  protected void AddFinishHandler(EventHandler handler) {
    this.finishHandlers += handler;
  }

  protected override void OnLoad(EventArgs e) {
    base.OnLoad(e);
    // If lastStep is still 0 here, step 1 already shows Finish and the first Next click finishes
    // the wizard.
    this.GoToStep(1, WizardStep.Start);
  }

  private void GoToStep(int step, WizardStep direction) {
    this.currentStep = step;
    this.BackButton.Enabled = step > 1;
    this.NextButton.Text = step >= this.lastStep ? "Finish" : "Next >";
    if (this.stepChanged != null) {
      this.stepChanged(this, new StepEventArgs(direction));
    }
  }

  private void OnBackClick(object sender, EventArgs e) {
    if (this.currentStep > 1) {
      this.GoToStep(this.currentStep - 1, WizardStep.Back);
    }
  }

  private void OnNextClick(object sender, EventArgs e) {
    // Each handler in a chain gets this same args object, so the Cancel value left by the last
    // handler decides.
    CancelEventArgs args = new CancelEventArgs();
    if (this.currentStep < this.lastStep) {
      if (this.nextHandlers != null) {
        this.nextHandlers(this, args);
      }
      if (!args.Cancel) {
        this.GoToStep(this.currentStep + 1, WizardStep.Next);
      }
      return;
    }
    if (this.finishingHandlers != null) {
      this.finishingHandlers(this, args);
    }
    if (args.Cancel) {
      return;
    }
    if (this.finishHandlers != null) {
      this.finishHandlers(this, EventArgs.Empty);
    }
    this.DialogResult = DialogResult.OK;
    this.Close();
  }

  private void OnHelpClick(object sender, EventArgs e) {
    try {
      this.ShowHelp();
    } catch (Exception ex) {
      // Errors from showing help go to ErrorReporter instead of escaping the click event.
      ErrorReporter.ShowError(this, ex);
    }
  }

  private void InitializeComponent() {
    this.HeaderPanel = new Panel();
    this.HeaderImage = new Panel();
    this.HeaderLabel = new Label();
    this.ButtonPanel = new Panel();
    this.BackButton = new Button();
    this.NextButton = new Button();
    this.WizardHelpButton = new Button();
    this.CloseButton = new Button();
    this.HeaderPanel.SuspendLayout();
    this.ButtonPanel.SuspendLayout();
    this.SuspendLayout();
    this.HeaderPanel.BackColor = SystemColors.Window;
    this.HeaderPanel.Controls.Add(this.HeaderLabel);
    this.HeaderPanel.Controls.Add(this.HeaderImage);
    this.HeaderPanel.Dock = DockStyle.Top;
    this.HeaderPanel.Height = 64;
    this.HeaderImage.BackgroundImageLayout = ImageLayout.Center;
    this.HeaderImage.Dock = DockStyle.Left;
    this.HeaderImage.Width = 64;
    this.HeaderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.HeaderLabel.Font = new Font(this.Font.FontFamily, 12f, FontStyle.Bold);
    this.HeaderLabel.Location = new Point(68, 8);
    this.HeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
    this.ButtonPanel.Controls.Add(this.WizardHelpButton);
    this.ButtonPanel.Controls.Add(this.BackButton);
    this.ButtonPanel.Controls.Add(this.NextButton);
    this.ButtonPanel.Controls.Add(this.CloseButton);
    this.ButtonPanel.Dock = DockStyle.Bottom;
    this.ButtonPanel.Height = 40;
    this.InitButton(this.WizardHelpButton, "Help", 0, this.OnHelpClick);
    this.InitButton(this.BackButton, "< Back", 1, this.OnBackClick);
    this.InitButton(this.NextButton, "Next >", 2, this.OnNextClick);
    this.InitButton(this.CloseButton, "Cancel", 3, null);
    this.CloseButton.DialogResult = DialogResult.Cancel;
    this.CancelButton = this.CloseButton;
    this.Controls.Add(this.ButtonPanel);
    this.Controls.Add(this.HeaderPanel);
    this.HeaderPanel.ResumeLayout(false);
    this.ButtonPanel.ResumeLayout(false);
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Buttons are 80 x 28, anchored right; the wizard's designer sets their places.
  /// </summary>
  private void InitButton(Button button, string text, int tabIndex, EventHandler click) {
    button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    button.Size = new Size(80, 28);
    button.TabIndex = tabIndex;
    button.Text = text;
    // The Cancel button passes null and closes the form only through its Cancel dialog result.
    if (click != null) {
      button.Click += click;
    }
  }
}
