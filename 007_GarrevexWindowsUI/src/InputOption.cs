namespace Garrevex.Windows.UI
{
    /// <summary>
    /// 输入选项
    /// </summary>
    public enum InputOption
    {
        /// <summary>
        /// 必输项
        /// </summary>
        Mandatory = 0,
        /// <summary>
        /// 可选项
        /// </summary>
        Optional = 1,
        /// <summary>
        /// 不可用项
        /// </summary>
        Forbidden = 2
    }
}
