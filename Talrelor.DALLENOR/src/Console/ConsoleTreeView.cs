using System.Collections.Generic;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's navigator. Each node's key is the Names of it and its parents joined by '|';
  /// selecting a node calls the callback set for its key (or for the longest tail of it, when
  /// a plug-in's nodes hang under the host's own).
  /// </summary>
  public class ConsoleTreeView : TreeView
  {
    public delegate void TreeViewDelegate();

    private readonly Dictionary<string, TreeViewDelegate> callbacks = new Dictionary<string, TreeViewDelegate>();

    public void SetCallback(string key, TreeViewDelegate callback)
    {
      callbacks[key] = callback;
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
      base.OnAfterSelect(e);
      if (e.Node == null) return;
      List<string> path = new List<string>();
      for (TreeNode node = e.Node; node != null; node = node.Parent)
      {
        path.Insert(0, node.Name.Length > 0 ? node.Name : node.Text);
      }
      for (int start = 0; start < path.Count; start++)
      {
        TreeViewDelegate callback;
        if (callbacks.TryGetValue(string.Join("|", path.GetRange(start, path.Count - start).ToArray()), out callback))
        {
          callback();
          return;
        }
      }
    }
  }
}
