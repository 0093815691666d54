using Xunit;

// The program keeps its state in static classes (RunContext, AppCfg, rkDaten): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
