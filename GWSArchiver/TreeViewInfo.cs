/*
 * Fills and reads a checkbox tree with three levels under one root: accounts, identities, and
 * their local workspaces. SetTreeView builds the account and identity nodes and calls GetSpaces
 * for each identity. GetSpaces fetches that identity's spaces, adds only the local ones, and, when
 * the flag is set, pre-checks those already listed in the saved workspace info. getTreeViewInfo
 * walks the same shape back and turns each checked space into a four-item list. Both directions
 * rely on identity and space nodes carrying a Tag list of name then URI.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GrooveAccounts=GWSArchiver.GrooveAccounts;
using GrooveSpaces=GWSArchiver.GrooveSpaces;

namespace GWSArchiver
{
    class TreeViewInfo
    {
        /// <summary>
        /// SetTreeView
        /// </summary>
        /// <param name="Tree">TreeView</param>
        /// <param name="accounts">Account</param>
        /// <param name="Chk">Chk</param>
        /// <returns>TreeView</returns>
        public TreeView SetTreeView(TreeView Tree, GrooveAccounts.Account2[] accounts, bool Chk)
        {
            //TreeViewイメージリスト取得
            ImageList il = new ImageList();
            // The order of the images sets their indices: 0 root, 1 account, 2 identity, 3 space.
            // The node calls below refer to these numbers.
            il.Images.Add(Properties.Resources.Groove2);
            il.Images.Add(Properties.Resources.PersonalContact);
            il.Images.Add(Properties.Resources.ONLINE);
            il.Images.Add(Properties.Resources.SpaceSelector);
            Tree.ImageList = il;
            //TreeView描画
            //  Root
            TreeNode node0 = Tree.Nodes.Add("GWS", "GWS", 0);
            // An exception from any account stops the loop and is shown; the nodes built so far
            // stay, and the tree is still returned.
            try
            {
                //  Account
                foreach (GrooveAccounts.Account2 account in accounts)
                {
                    TreeNode node1 = node0.Nodes.Add(account.Name, account.Name, 1, 1);
                    //  Identity
                    foreach (GrooveAccounts.Identity2 ident in account.Identities)
                    {
                       // Tag is [name, URI]; getTreeViewInfo reads index 0 as the identity name
                       // and index 1 as its URI.
                       ArrayList al = new ArrayList();
                        al.Add(ident.Name);
                        al.Add(ident.URI);
                        TreeNode node2 = node1.Nodes.Add(ident.Name, " Identity = " + ident.Name, 2, 2);
                        //  WorkSpace
                        node2.Tag = al;
                        GetSpaces(node2, ident.URI, ident.Spaces, Chk);
                    }

                    // The count suffix is added after the children are built; for example, two
                    // identities give "Name : ( Identities = 2 )".
                    node1.Text += " : ( Identities = " + account.Identities.Length + " )";
                }
            }
            catch (Exception e)
            {
                GrooveValue.ShowDetailedException(e);
            }
            return Tree;
        }

        /// <summary>
        /// GetSpaces
        /// </summary>
        /// <param name="parentNode">parentNode</param>
        /// <param name="identityURL">identityKey</param>
        /// <param name="spacesURI">spacesKey</param>
        /// <param name="chk">chk</param>
        private void GetSpaces(TreeNode parentNode, string identityURL, string spacesURI, bool chk)
        {
            // The saved selections are read again for each identity, so building the tree reads
            // the settings once per identity.
            SettingsReader sr = new SettingsReader();
            //ワークスペースの情報を取得
            ArrayList wsInfo = sr.ReadWorkspaceInfo();

            try
            {
                GrooveSpaces.Space[] spaces = GrooveAPIs.GrooveElements.getSpaces(identityURL, spacesURI);
                // A null result leaves the identity node with no children and no workspace count
                // suffix.
                if (spaces != null)
                {
                    foreach (GrooveSpaces.Space space in spaces)
                    {
                        // A node is made for every space, but only local spaces are attached to
                        // the tree and get a Tag.
                        TreeNode cNode = new TreeNode(space.Name, 3, 3);
                        //　ローカルワークスペースのみを表示させる
                        if (space.Local)
                        {
                            ArrayList al = new ArrayList();
                            al.Add(space.Name);
                            al.Add(space.URI);
                            cNode.Tag = al;
                            parentNode.Nodes.Add(cNode);
                            if (wsInfo != null)
                            {
                                if (chk)
                                {
                                    // Each saved entry is expected to hold the identity URI at
                                    // index 0 and the space URI at index 1, the same order
                                    // getTreeViewInfo produces, so saved selections round-trip.
                                    foreach (ArrayList ar in wsInfo)
                                    {
                                        // Both URIs must match, so the same space under a
                                        // different identity is not pre-checked.
                                        if ((String)ar[0] == identityURL && (String)ar[1] == space.URI)
                                        {
                                            cNode.Checked = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // Counts only the nodes actually added; for example, five spaces of which
                    // three are local give "WorkSpaces = 3".
                    parentNode.Text += " : ( WorkSpaces = " + parentNode.Nodes.Count + " )";
                }
            }
            catch (Exception e)
            {
                GrooveValue.ShowDetailedException(e);
            }
        }
        /// <summary>
        /// getTreeViewInfo
        /// </summary>
        /// <param name="tree">tree</param>
        /// <returns>ArrayList</returns>
        public ArrayList getTreeViewInfo(TreeView tree)
        {
            ArrayList WorkspaceInfo = new ArrayList();
            String identURL = "";
            String IdentName = "";
            String workspaceURL = "";
            String workspaceName = "";
            // Assumes a root at Nodes[0] with exactly three levels below it; a tree with no nodes
            // throws here.
            foreach (TreeNode accountNode in tree.Nodes[0].Nodes)
            {
                foreach (TreeNode identityNode in accountNode.Nodes)
                {
                    foreach (TreeNode spaceNode in identityNode.Nodes)
                    {
                        // Only checks on space-level nodes are read; checking an account or
                        // identity node does not select its spaces.
                        if (spaceNode.Checked)
                        {
                            IdentName = ((ArrayList)identityNode.Tag)[0].ToString();
                            identURL = ((ArrayList)identityNode.Tag)[1].ToString();
                            workspaceName = ((ArrayList)spaceNode.Tag)[0].ToString();
                            workspaceURL = ((ArrayList)spaceNode.Tag)[1].ToString();
                            // The item order (identity URI, space URI, identity name, space name)
                            // is the layout GetSpaces matches against when it reads saved
                            // selections.
                            ArrayList infos = new ArrayList();
                            infos.Add(identURL);
                            infos.Add(workspaceURL);
                            infos.Add(IdentName);
                            infos.Add(workspaceName);

                            WorkspaceInfo.Add(infos);
                        }

                    }
                }
            }

            return WorkspaceInfo;
        }
    }
}
