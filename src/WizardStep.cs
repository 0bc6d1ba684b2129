using System;

/// <summary>
/// How a wizard reached its current step: Start for the first step at load, then Next or Back.
/// </summary>
internal enum WizardStep { Start, Next, Back }

/// <summary>
/// Carries the direction of a step change.
/// </summary>
internal sealed class StepEventArgs : EventArgs {
  private readonly WizardStep step;

  public StepEventArgs(WizardStep step) {
    this.step = step;
  }

  public WizardStep GetStep() {
    return this.step;
  }
}

internal delegate void StepHandler(object sender, StepEventArgs e);
