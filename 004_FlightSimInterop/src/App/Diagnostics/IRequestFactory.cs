using System;
using System.Net;

namespace App.Diagnostics
{
    /// <summary>
    /// Each Build method takes a callback that configures a TreeNode2 before the HttpWebRequest is
    /// returned.
    /// </summary>
    internal interface IRequestFactory
    {
        HttpWebRequest BuildGetRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildPostRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildPutRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildDeleteRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildHeadRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildPatchRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildOptionsRequest(Action<TreeNode2> configure);
        HttpWebRequest BuildTraceRequest(Action<TreeNode2> configure);
        /// <summary>
        /// The named variants also take a name in addition to the configure callback.
        /// </summary>
        HttpWebRequest BuildNamedGetRequest(Action<TreeNode2> configure, string name);
        HttpWebRequest BuildNamedPostRequest(Action<TreeNode2> configure, string name);

        /// <summary>
        /// Tree navigation methods. Each one returns a TreeNode2 relative to the root, the current
        /// node or the selected node.
        /// </summary>
        TreeNode2 GetRootNode();
        TreeNode2 GetParentNode();
        TreeNode2 GetFirstChild();
        TreeNode2 GetLastChild();
        TreeNode2 GetNextSibling();
        TreeNode2 GetPreviousSibling();
        TreeNode2 GetCurrentNode();
        TreeNode2 GetSelectedNode();
        /// <summary>
        /// FindNode looks a node up by path, and FindNodeByKey looks it up by key.
        /// </summary>
        TreeNode2 FindNode(string path);
        TreeNode2 FindNodeByKey(string key);
    }
}
