
/*
 * Defines the handler signature for apply-to-all-step events.
 */
namespace WpfStep.EventHandlers
{
    /// <summary>
    /// Handlers receive the event source and its ApplyToAllStepEventArgs.
    /// </summary>
    public delegate void ApplyToAllStepEventHandler(object sender, ApplyToAllStepEventArgs e);
}
