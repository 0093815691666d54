namespace PRILARIX.RK.Context
{
    /// <summary>rkData.CurrentWorkMode: 0 = derive from project status, 1 = import, 2 = audit.</summary>
    public static class ClWorkModes
    {
        public const int Upload0 = 0;
        public const int Upload1 = 1;
        public const int Online = 2;
    }

    public enum RunModes { Gui, Batch }

    /// <summary>Order as DEF.LIZMODES.</summary>
    public enum LizModes { Demo, Full, Beta, Test }
}
