using System;

namespace Garrevex.Windows.UI.EditorControl
{
    /// <summary>
    /// Interface for Editor
    /// </summary>
    internal interface IBaseEditor
    {
        /// <summary>
        /// get and set value
        /// </summary>
        Object Value { get; set; }
    }
}
