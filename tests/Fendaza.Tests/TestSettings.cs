using Xunit;

// The program's windows share statics (MainForm.Instance, DataMart.Project, the flyout answer),
// so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
