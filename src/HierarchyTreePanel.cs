/*
 * A WinForms user control that wraps a TreeView with one fixed root node. Folder, group and entry
 * nodes are built, edited, reordered, checked and round-tripped to a DataTable under that root. A
 * node's kind is read by comparing its ImageKey with GroupImageKey, FolderImageKey or
 * EntryImageKey, and its Tag holds a NodeData carrying a serial and a second text value.
 * SetDataTable rebuilds the tree from fdtbCategory level by level, and GetDataTable rewrites
 * fdtbCategory's rows from the current tree, so callers go through these two to keep table and
 * tree in step. Selection, label edits and removals are reported through delegate fields that
 * callers subscribe to with the Add/Remove method pairs, and check changes cascade down to
 * descendants and up to ancestors.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class HierarchyTreePanel : UserControl
{
	/// <summary>
	/// Subscribers for the panel's notifications. Each is a multicast delegate that stays null
	/// until something is added through its Add method, so every raise site checks for null first.
	/// </summary>
	private TreeViewEventHandler fhdlNodeRemoved;
	private TreeViewEventHandler fhdlRootSelected;
	private TreeViewEventHandler fhdlChildSelected;
	private TreeViewEventHandler fhdlEntrySelected;
	private TreeViewEventHandler fhdlNodeSelected;
	private NodeLabelEditEventHandler fhdlEntryLabelEdited;
	private NodeLabelEditEventHandler fhdlGroupLabelEdited;

	/// <summary>
	/// Table that GetDataTable rewrites from the tree and SetDataTable loads into it. While it is
	/// null, both directions do nothing, and its schema must already hold every column
	/// RecursiveSerializer writes to.
	/// </summary>
	private DataTable fdtbCategory;
	/// <summary>
	/// After construction only SetModified changes this; the panel's own edits, moves and deletes
	/// do not set it.
	/// </summary>
	private bool fblnModified;
	private bool fblnRootSelected;
	/// <summary>
	/// The single root node, assigned once in the constructor. Loads, clears and serializing all
	/// work on its children, and DeleteSelected and the move methods refuse to act on it.
	/// </summary>
	private TreeNode fndeRootNode;
	private string fstrGroupName;
	private string fstrLinkageName;
	private TreeNode m_ndeCurrent;
	private bool fblnCheckBoxes;
	/// <summary>
	/// Read only by SerializeNodesFromDataTable, so it affects the next load and not the tree
	/// already shown.
	/// </summary>
	private bool fblnHideEntries;
	/// <summary>
	/// Set while OnAfterCheck is propagating check states, so the AfterCheck events raised by its
	/// own assignments return at once.
	/// </summary>
	private bool m_blnLockCheckEvent;

	/// <summary>
	/// Creates the root node, tagged with a fresh NodeData, before any data is loaded, so the tree
	/// always has a node to select and to add children under.
	/// </summary>
	public HierarchyTreePanel()
	{
		SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		SetStyle(ControlStyles.UserPaint, true);
		SetStyle(ControlStyles.ResizeRedraw, true);
		SetStyle(ControlStyles.DoubleBuffer, true);
		SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		this.InitializeComponent();

		tvwCategory.Dock		= System.Windows.Forms.DockStyle.Fill;
		tvwCategory.HideSelection	= false;
		tvwCategory.PathSeparator	= AppInfo.NodePathSeparator;
		tvwCategory.ImageList		= imgCategory;
		// CheckBoxes is turned on here and fblnCheckBoxes mirrors it; SetCheckBoxesEnabled keeps
		// the two in step afterwards.
		tvwCategory.CheckBoxes		= true;
	
		fblnCheckBoxes		= true; 
		fblnModified	= false;
		fblnHideEntries	= false;
		fstrGroupName	= ResourceStrings.GetString(1387433372);
		fstrLinkageName	= ResourceStrings.GetString(1387431665);
		fndeRootNode	= tvwCategory.Nodes.Add( ResourceStrings.GetString(1387433406) );
		fndeRootNode.ImageKey	= GroupImageKey;
		fndeRootNode.SelectedImageKey = GroupImageKey;

		NodeData objCategory = new NodeData();
		fndeRootNode.Tag = objCategory;

		// Label edits, right clicks, selection changes and check changes of the inner tree are all
		// routed to the handlers in the event region.
		this.tvwCategory.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnBeforeLabelEdit);
		this.tvwCategory.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnAfterLabelEdit);
		this.tvwCategory.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnClickNode);
		this.tvwCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelectedIndexChanged);

		this.tvwCategory.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterCheck);
	}

	/// <summary>
	/// These keys double as node-kind markers: code throughout compares a node's ImageKey with them
	/// to tell entries, folders and group-kind nodes apart, so changing a node's ImageKey changes
	/// how it is treated.
	/// </summary>
	internal static readonly string GroupImageKey	= ResourceStrings.GetString(1387433377);
	internal static readonly string FolderImageKey	= ResourceStrings.GetString(1387433302);
	internal static readonly string EntryImageKey	= ResourceStrings.GetString(1387431650);

	internal void AddNodeRemovedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlNodeRemoved += hdlValue;
	}

	internal void RemoveNodeRemovedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlNodeRemoved -= hdlValue;
	}

	internal void AddRootSelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlRootSelected += hdlValue;
	}

	internal void RemoveRootSelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlRootSelected -= hdlValue;
	}

	internal void AddChildSelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlChildSelected += hdlValue;
	}

	internal void RemoveChildSelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlChildSelected -= hdlValue;
	}

	internal void AddEntrySelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlEntrySelected += hdlValue;
	}

	internal void RemoveEntrySelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlEntrySelected -= hdlValue;
	}

	internal void AddNodeSelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlNodeSelected += hdlValue;
	}

	internal void RemoveNodeSelectedHandler( TreeViewEventHandler hdlValue )
	{
		this.fhdlNodeSelected -= hdlValue;
	}

	internal void AddEntryLabelEditedHandler( NodeLabelEditEventHandler hdlValue )
	{
		this.fhdlEntryLabelEdited += hdlValue;
	}

	internal void RemoveEntryLabelEditedHandler( NodeLabelEditEventHandler hdlValue )
	{
		this.fhdlEntryLabelEdited -= hdlValue;
	}

	internal void AddGroupLabelEditedHandler( NodeLabelEditEventHandler hdlValue )
	{
		this.fhdlGroupLabelEdited += hdlValue;
	}

	internal void RemoveGroupLabelEditedHandler( NodeLabelEditEventHandler hdlValue )
	{
		this.fhdlGroupLabelEdited -= hdlValue;
	}

	public TreeView GetTreeView()
	{ return this.tvwCategory; }

	public ImageList GetImageList()
	{
		return this.imgCategory;
	}

	/// <summary>
	/// RefreshImageKeys reassigns the image keys of the top-level nodes only; their descendants are
	/// left as they are.
	/// </summary>
	public void SetImageList( ImageList value )
	{
		this.imgCategory = value;
		this.tvwCategory.ImageList = imgCategory;
		this.RefreshImageKeys();
	}

	/// <summary>
	/// The rows are rebuilt before returning, so the caller sees the tree as it is now; returns
	/// null when no table has been set. The same table object passed to SetDataTable is cleared and
	/// refilled, so other references to it see the change.
	/// </summary>
	public DataTable GetDataTable()
	{
		this.SerializeDataTableFromNodes();
		return this.fdtbCategory;
	}

	/// <summary>
	/// A null value clears the root's children and leaves only the root in the tree.
	/// </summary>
	public void SetDataTable( DataTable value )
	{
		this.fdtbCategory = value;
		this.SerializeNodesFromDataTable();
	}

	public bool IsModified()
	{
		return this.fblnModified;
	}

	public void SetModified( bool value )
	{
		this.fblnModified = value;
	}

	/// <summary>
	/// Recomputes the field from the live selection on every call, overwriting whatever
	/// SetRootSelected stored.
	/// </summary>
	public bool IsRootSelected()
	{
		this.fblnRootSelected = false;
		if(this.fndeRootNode == this.tvwCategory.SelectedNode)
		{
			this.fblnRootSelected = true;
		}
		return this.fblnRootSelected; 
	}

	/// <summary>
	/// Passing false only clears the field; the current selection is left unchanged.
	/// </summary>
	public void SetRootSelected( bool value )
	{
		this.fblnRootSelected = value;
		if( fndeRootNode != null && fblnRootSelected )
		{
			this.tvwCategory.SelectedNode = this.fndeRootNode;
		}
	}

	public TreeNode GetRootNode()
	{
		return this.fndeRootNode;
	}

	/// <summary>
	/// Reading the serial with nothing selected also selects the root as a side effect.
	/// </summary>
	internal string GetSelectedSerial()
	{ 
		string strCategory	= null;
		if(this.tvwCategory.SelectedNode == null)
		{
			this.tvwCategory.SelectedNode = this.fndeRootNode;
			strCategory = NodeTagHelper.GetSerial( fndeRootNode.Tag );
		} 
		else
		{
			strCategory = NodeTagHelper.GetSerial( tvwCategory.SelectedNode.Tag );
		}
		return strCategory;
	}

	/// <summary>
	/// True only when a node is selected and its ImageKey is EntryImageKey; false when nothing is
	/// selected.
	/// </summary>
	internal bool IsEntrySelected()
	{
		bool blnIsLinkage	= false;

		TreeNode ndeCurrent = this.tvwCategory.SelectedNode;
		if( ndeCurrent != null && EntryImageKey == ndeCurrent.ImageKey )
		{
			blnIsLinkage = true;
		}
		return blnIsLinkage;
	}

	internal string GetFolderNamePrefix()
	{
		return this.fstrGroupName;
	}

	internal void SetFolderNamePrefix( string value )
	{
		this.fstrGroupName = value;
	}

	internal string GetEntryNamePrefix()
	{
		return this.fstrLinkageName;
	}

	internal void SetEntryNamePrefix( string value )
	{
		this.fstrLinkageName = value;
	}

	/// <summary>
	/// Stores the selection in m_ndeCurrent on each call and returns it, which is null when nothing
	/// is selected.
	/// </summary>
	public TreeNode GetCurrentNode()
	{ 
		m_ndeCurrent = this.tvwCategory.SelectedNode;
		return m_ndeCurrent; 
	}

	internal bool GetCheckBoxesEnabled()
	{
		return this.fblnCheckBoxes;
	}

	internal void SetCheckBoxesEnabled( bool value )
	{
		this.fblnCheckBoxes = value;
		this.tvwCategory.CheckBoxes = this.fblnCheckBoxes;
	}

	internal bool IsEntriesHidden()
	{
		return this.fblnHideEntries;
	}

	/// <summary>
	/// Takes effect on the next SetDataTable. Entries skipped there are not in the tree, so they
	/// also drop out of the rows GetDataTable rebuilds.
	/// </summary>
	internal void SetEntriesHidden( bool value )
	{
		this.fblnHideEntries = value;
	}

	internal bool AddFolder()
	{
		return this.BeginAddNode( false );
	}

	/// <summary>
	/// Adds a child under the selected node, labelled with a resource prefix followed by the entry
	/// or folder name prefix. It gives the child a serial from ErrorReporter.NextSerial, expands
	/// the parent, selects the child and opens its label for editing. Expects a node to be
	/// selected, and returns false without changes when that node is an entry, since entries take
	/// no children here.
	/// </summary>
	internal bool BeginAddNode( bool blnIsEntry )
	{
		TreeNode tndParent		= this.tvwCategory.SelectedNode;
		if( EntryImageKey == tndParent.ImageKey )
		{
			return false;
		}

		string strLinkName		= ResourceStrings.GetString(1387433328);
		if(blnIsEntry)
		{
			strLinkName += this.fstrLinkageName; 
		} 
		else
		{
			strLinkName += this.fstrGroupName; 
		}

		// The table is rebuilt before the node is added, so NextSerial sees every existing node,
		// and the new node, still untagged, is not among the rows.
		this.SerializeDataTableFromNodes();
		TreeNode ndeLink		= tndParent.Nodes.Add( strLinkName );
		string strNewSerial		= ErrorReporter.NextSerial( this.fdtbCategory, 
													   ResourceStrings.GetString(1387433315) );

		NodeData objCategory	= new NodeData();
		objCategory.SetSerial( strNewSerial );
		// A new node starts with an empty second text value; only SerializeNodesFromDataTable
		// fills it from a table column.
		objCategory.SetText( String.Empty );

		ndeLink.Tag				= objCategory;

		string strLinkImage		= FolderImageKey;
		if(blnIsEntry)
		{
			strLinkImage = EntryImageKey;
		}

		ndeLink.ImageKey		= strLinkImage;
		ndeLink.SelectedImageKey= strLinkImage;

		if( !tndParent.IsExpanded)
		{
			tndParent.Expand();
		}

		// Selecting before BeginEdit makes the AfterSelect handlers run for the new node before
		// its label enters edit mode.
		tvwCategory.SelectedNode = ndeLink;
		ndeLink.BeginEdit();

		return true;
	}

	/// <summary>
	/// Asks for a name through ItemPickerDialog and adds a node with that text under the selection,
	/// returning false on Cancel. No ImageKey is set here, so the new node matches none of the kind
	/// keys.
	/// </summary>
	internal bool AddNodeFromDialog()
	{
		ItemPickerDialog dlgName = new ItemPickerDialog();
		dlgName.Text	=  ResourceStrings.GetString(1387433236);
		DialogResult rslt = dlgName.ShowDialog(this);
		if( DialogResult.Cancel == rslt)
		{
			dlgName.Dispose();
			return false;
		}

		string strGroupName		= dlgName.GetTitle();
		dlgName.Dispose();
		TreeNode ndeParent		= tvwCategory.SelectedNode;
		TreeNode ndeNode		= ndeParent.Nodes.Add( strGroupName );

		// Here the node is added before the rebuild and has no Tag yet, so its row is written
		// without serial values when NextSerial reads the table.
		this.SerializeDataTableFromNodes();
		string strNewSerial		= ErrorReporter.NextSerial( this.fdtbCategory, 
													   ResourceStrings.GetString(1387433315) );

		NodeData objCategory	= new NodeData();
		objCategory.SetSerial( strNewSerial );
		objCategory.SetText( String.Empty );
		ndeNode.Tag				= objCategory;

		tvwCategory.SelectedNode= ndeNode;

		return true;
	}

	/// <summary>
	/// Starts in-place editing of the selection; the edit ends in OnAfterLabelEdit.
	/// </summary>
	internal bool BeginEditSelected()
	{
		TreeNode ndeCurrent	= tvwCategory.SelectedNode;
		ndeCurrent.BeginEdit();
		return true;
	}

	/// <summary>
	/// Changes the selected node's text through a dialog seeded with the current text. The dialog
	/// is disposed on both the cancel and the accept path. Because Text is assigned directly,
	/// OnAfterLabelEdit, its length limit and the label-edited notifications do not run.
	/// </summary>
	internal bool RenameSelected()
	{
		TreeNode ndeCurrent	= tvwCategory.SelectedNode;
		string strCurrentName		= ndeCurrent.Text;

		ItemPickerDialog dlgName = new ItemPickerDialog();	
		try
		{
			dlgName.Text		= ResourceStrings.GetString(1387433241);
			dlgName.SetTitle( strCurrentName );
			DialogResult rslt = dlgName.ShowDialog(this);
			if( DialogResult.Cancel == rslt)
			{
				return false;
			}
			else
			{
				strCurrentName = dlgName.GetTitle(); 
			}
		}
		finally
		{
			dlgName.Dispose();
		}
		ndeCurrent.Text		= strCurrentName;
		return true;
	}

	/// <summary>
	/// Removes the selected node with its subtree after the user confirms, then passes the detached
	/// node to the NodeRemoved subscribers. Returns false when nothing is selected, for the root,
	/// or when the confirmation returns Cancel.
	/// </summary>
	internal bool DeleteSelected()
	{
		TreeNode ndeCurrent			= tvwCategory.SelectedNode;
		if( ndeCurrent == null ) 
		{
			return false; //削除対象がない
		}

		if( fndeRootNode == ndeCurrent ) 
		{
			return false;  // ルートは削除不可
		}

		string strNodeName	= ndeCurrent.Text;
		string strConfirm	= String.Empty;

		// Entries get a confirmation built from the node name and trailing text; other nodes get
		// extra leading text before the same name part.
		if( EntryImageKey == ndeCurrent.ImageKey )
		{
			
			strConfirm += ResourceStrings.GetString(1387433224);
			strConfirm += strNodeName; 
			strConfirm += ResourceStrings.GetString(1387433264);

			strConfirm += ResourceStrings.GetString(1387433169);
		} 
		else
		{
			strConfirm += ResourceStrings.GetString(1387433192);
			strConfirm += ResourceStrings.GetString(1387433151);
			strConfirm += ResourceStrings.GetString(1387433575);
			
			strConfirm += ResourceStrings.GetString(1387433224);
			strConfirm += strNodeName; 
			strConfirm += ResourceStrings.GetString(1387433264);

			strConfirm += ResourceStrings.GetString(1387433169);
		}

		// Only a Cancel result stops the delete; any other result from ErrorReporter.ConfirmDelete
		// proceeds.
		DialogResult rslt = ErrorReporter.ConfirmDelete(this, strConfirm );
		if( DialogResult.Cancel == rslt )
		{
			return false;
		}

		string strSerial		= NodeTagHelper.GetSerial(ndeCurrent.Tag);
		TreeNode[] ndeChildren	= this.Brothers(ndeCurrent);

		ArrayList alstChildren  = new ArrayList();
		for( int intIdx = 0; intIdx < ndeChildren.Length; intIdx++ )
		{
			alstChildren.Add( NodeTagHelper.GetSerial(ndeChildren[intIdx].Tag) );
		}
		string[] strChildren  = (string[])alstChildren.ToArray( typeof(string) );

		// TreeNodeCollection.Remove detaches the node from whichever parent holds it, so this
		// works at any depth, and the node keeps its children for the handler.
		tvwCategory.Nodes.Remove( ndeCurrent );
		if( this.fhdlNodeRemoved != null )
		{
			TreeViewEventArgs e = new TreeViewEventArgs(ndeCurrent);
			this.fhdlNodeRemoved( this, e);
		}

		return true;
	}

	/// <summary>
	/// Swaps the selection with its previous sibling. Example: among three siblings, the node at
	/// index 2 is removed and reinserted at index 1. Returns false when nothing is selected, for
	/// the root, for an only child and for a first child.
	/// </summary>
	internal bool MoveSelectedUp()
	{
		 try
		 {
			 // BeginUpdate sits inside the try, so the EndUpdate in finally also runs after each
			 // early return and drawing resumes.
			 tvwCategory.SuspendLayout();
			 tvwCategory.BeginUpdate();

			TreeNode ndeCurrent = tvwCategory.SelectedNode;
			if( ndeCurrent == null ) 
			{
				return false;
			}

			if( fndeRootNode == ndeCurrent ) 
			{
				return false;
			}
			
			TreeNode ndeParent	= ndeCurrent.Parent;
			if( ndeParent == null )
			{
				return false;  // it's root
			}
			int intCnt		    = ndeParent.Nodes.Count;
			if( 1 == intCnt )
			{
				return false;
			}

			int intPostion = ndeCurrent.Index;
			if(0 == intPostion)
			{
				return false;
			}

			int intNewIndex       = intPostion - 1;
			TreeNode tndTargetNode= ndeParent.Nodes[intNewIndex];
			ndeParent.Nodes.Remove(ndeCurrent);
			ndeParent.Nodes.Insert(intNewIndex, ndeCurrent);
			// Removing the node can move the selection elsewhere, so it is selected again after
			// the insert.
			tvwCategory.SelectedNode = ndeCurrent;
			return true;

		}
		finally
		{
			tvwCategory.EndUpdate();
			tvwCategory.ResumeLayout();
			
		}
	}

	/// <summary>
	/// Mirrors MoveSelectedUp. Example: with three siblings, the node at index 0 is removed, which
	/// leaves two, and is reinserted at index 1, after its former next sibling. A last child
	/// returns false.
	/// </summary>
	internal bool MoveSelectedDown()
	{
		 try
		 {
			 tvwCategory.SuspendLayout();
			 tvwCategory.BeginUpdate();

			TreeNode ndeCurrent = tvwCategory.SelectedNode;
			if( ndeCurrent == null ) 
			{
				return false;
			}

			if( fndeRootNode == ndeCurrent ) 
			{
				return false;
			}
			
			TreeNode ndeParent	= ndeCurrent.Parent;
			if( ndeParent == null )
			{
				return false;  // it's root
			}
			int intCnt		    = ndeParent.Nodes.Count;
			if( 1 == intCnt )
			{
				return false;
			}

			int intPostion = ndeCurrent.Index;
			if((intCnt - 1) == intPostion)
			{
				return false;
			}

			int intNewIndex       = intPostion + 1;
			TreeNode tndTargetNode= ndeParent.Nodes[intNewIndex];
			ndeParent.Nodes.Remove(ndeCurrent);
			ndeParent.Nodes.Insert(intNewIndex, ndeCurrent);
			tvwCategory.SelectedNode = ndeCurrent;
			return true;

		}
		finally
		{
			tvwCategory.EndUpdate();
			tvwCategory.ResumeLayout();
			
		}
	}

	/// <summary>
	/// Empties the tree down to the root and selects the root; fdtbCategory keeps its rows until
	/// the next GetDataTable.
	/// </summary>
	internal void ClearChildren()
	{
		fndeRootNode.Nodes.Clear();
		this.tvwCategory.SelectedNode = this.fndeRootNode;

   }

	internal void RefreshImageKeys()
	{
		for( int intIdx = 0; intIdx < tvwCategory.Nodes.Count; intIdx++ )
		{
			TreeNode ndeNode	= tvwCategory.Nodes[intIdx];
			ndeNode.ImageKey		= ndeNode.ImageKey;
			ndeNode.SelectedImageKey= ndeNode.SelectedImageKey;

			this.VisitDescendants(ndeNode);
		}
	}

	internal void VisitDescendants( TreeNode tndParent )
	{
		if( 0 < tndParent.Nodes.Count )
		{
			ArrayList alstNodes = this.Descendants(tndParent);

			for( int intIdx = 0; intIdx < alstNodes.Count; intIdx++ )
			{
				TreeNode tndNode	= (TreeNode)alstNodes[intIdx];
			}
		}
	}

	/// <summary>
	/// An empty key selects the root; a key that matches no node leaves the selection unchanged.
	/// </summary>
	internal void SelectNodeBySerial( string strKey )
	{
		if( strKey.Length == 0 )
		{
			tvwCategory.SelectedNode = fndeRootNode;
			return;
		}

		TreeNode tndFound = FindNodeBySerial( strKey );
		if( tndFound != null ) tvwCategory.SelectedNode = tndFound;
	}

	/// <summary>
	/// Searches the root's descendants in depth-first preorder and returns the first match, so with
	/// duplicate serials the node met first wins. The root itself is never compared.
	/// </summary>
	internal TreeNode FindNodeBySerial( string strKey)
	{
		ArrayList alstNodes = this.Descendants(fndeRootNode);

		for( int intIdx = 0; intIdx < alstNodes.Count; intIdx++ )
		{
			TreeNode ndeSelected = (TreeNode)alstNodes[intIdx];

			if( NodeTagHelper.GetSerial(ndeSelected.Tag) == strKey)
			{
				return ndeSelected; 
			}
			
		}

		return null;
	}

	/// <summary>
	/// Same search limited to tndParent's subtree. An empty key returns tndParent itself, and a key
	/// with no match returns null.
	/// </summary>
	internal TreeNode FindNodeUnder( string strKey, TreeNode tndParent)
	{
		if( strKey.Length == 0 ) return tndParent;
		ArrayList alstNodes = this.Descendants(tndParent);
		for( int intIdx = 0; intIdx < alstNodes.Count; intIdx++ )
		{
			TreeNode ndeSelected = (TreeNode)alstNodes[intIdx];
			if( NodeTagHelper.GetSerial(ndeSelected.Tag) == strKey)
			{
				return ndeSelected; 
			}
		}
		return null;
	}

	/// <summary>
	/// Expands each descendant of tndParent whose first matching row in dtbLinkedValues holds a
	/// value that bool.TryParse reads as true; it never collapses a node. An error while filtering
	/// or reading for one node is swallowed, and recursion into that node's children still runs
	/// because it sits outside the try.
	/// </summary>
	internal void ExpandNodesFromTable( TreeNode tndParent, DataTable dtbLinkedValues )
	{
		TreeNodeCollection ndeChildren = tndParent.Nodes;
		foreach( TreeNode node in ndeChildren )
		{
			if( node.Tag != null )
			{
				string strSerial = NodeTagHelper.GetSerial(node.Tag);
				try
				{
					string strFilter = ResourceStrings.GetString(1387433040) + strSerial + ResourceStrings.GetString(1387433669); 
					DataRow[] drwLinketed = dtbLinkedValues.Select(strFilter);
					if( 0 < drwLinketed.Length )
					{
						DataRow drwTarget	= drwLinketed[0];
						string strIsExpand	= drwTarget[ ResourceStrings.GetString(1387433037) ].ToString();
						bool blnIsExpand	= false;
						// An unparsable or empty value leaves blnIsExpand false: for example
						// "True" expands the node, while "1" does not.
						bool.TryParse( strIsExpand, out blnIsExpand );
						if( blnIsExpand ) node.Expand();
					}
				}
				catch
				{
					// keep searching the remaining nodes
				}
			}

			if( 0 < node.Nodes.Count )
			{
			   ExpandNodesFromTable( node, dtbLinkedValues );
			}
		}
	}

	/// <summary>
	/// Builds a path of sibling indexes, each formatted with AppInfo.IndexFormat and joined by
	/// AppInfo.IndexSeparator, from the root down to tndTarget. Example: a node at index 2 under a
	/// folder at index 1 under the root at index 0 gives the indexes 0, 1, 2 in that order. The
	/// root alone gives only its own index.
	/// </summary>
	internal string GetNodePath( TreeNode tndTarget )
	{
		int intTargetIdx	= tndTarget.Index;
		string strPosition  = intTargetIdx.ToString(AppInfo.IndexFormat);
		string strPath		= strPosition;

		TreeNode tndAscendant = tndTarget;
		while(true)
		{
			TreeNode tndParent = tndAscendant.Parent;
			if( tndParent == null ) 
			{
				break;
			}
			
			int intParentIdx = tndParent.Index;
			string strParentIdx = intParentIdx.ToString(AppInfo.IndexFormat);
			strPath		= strParentIdx + AppInfo.IndexSeparator + strPath;

			// Stopping at the root keeps the root's index as the first segment.
			if( tndParent == this.fndeRootNode )
			{
				break;
			}
			
			tndAscendant  = tndParent;
		}

		return strPath;
	}

	#region METHODS:serializing_controls
	
	/// <summary>
	/// Rebuilds the root's children from fdtbCategory one level at a time. Each node is attached to
	/// a parent created in an earlier pass, found through a side table that maps rows to the
	/// TreeNodes already built.
	/// </summary>
	private void SerializeNodesFromDataTable()
	{
		fndeRootNode.Nodes.Clear();

		if(fdtbCategory == null)
		{
			return;
		}

		// Works on a copy, so the sort and filters set on its DefaultView do not touch the
		// caller's table or its view.
		DataTable dtbCategory	= this.fdtbCategory.Copy();
		DataView dvwCategory	= dtbCategory.DefaultView;

		int intMaxLevel			= 0;
		// The view is sorted by a resource-supplied expression, and the value in the first row's
		// level column, the column RecursiveSerializer fills from node.Level, is taken as the
		// highest level to load. An empty table leaves it 0 and loads nothing.
		dvwCategory.Sort		= ResourceStrings.GetString(1387433072); 
		if( 0 < dvwCategory.Count )
		{
			DataRowView drvwFirstRow = dvwCategory[0];
			intMaxLevel	   = System.Convert.ToInt32( drvwFirstRow[ ResourceStrings.GetString(1387433071) ] ); 
		}


		// Clone copies only the schema. An extra object column is added to hold each created
		// TreeNode next to a copy of its row's values.
		DataTable dtbLinked		= this.fdtbCategory.Clone();
		if( ! dtbLinked.Columns.Contains( ResourceStrings.GetString(1387432979) ) ) 
		{
			dtbLinked.Columns.Add( ResourceStrings.GetString(1387432979), typeof( System.Object ) ); 
		}

		// Going level by level means every parent's row is already in dtbLinked before its
		// children are processed.
		for(int intLevel = 1; intLevel <= intMaxLevel; intLevel++ )
		{
			// Each pass limits the view to rows of one level, using the level number appended to a
			// resource string, and re-sorts them, so siblings are added in that sort order.
			dvwCategory.RowFilter	= ResourceStrings.GetString(1387432984) + intLevel.ToString(); 
			dvwCategory.Sort		= ResourceStrings.GetString(1387432971);
								
			for( int intRow = 0; intRow < dvwCategory.Count; intRow++ )
			{
				DataRowView drvwRow	= dvwCategory[intRow];
				string strImgKey = drvwRow[ ResourceStrings.GetString(1387430804) ].ToString();

				// A skipped entry gets no row in dtbLinked, so rows that would hang under it find
				// no parent.
				if( this.fblnHideEntries && EntryImageKey == strImgKey ) continue; 

				string strText   = drvwRow[ ResourceStrings.GetString(1387433017) ].ToString();
		
				System.Convert.ToInt32( drvwRow[ ResourceStrings.GetString(1387433071) ] );
				System.Convert.ToInt32( drvwRow[ ResourceStrings.GetString(1387433006) ] );

				drvwRow[ ResourceStrings.GetString(1387430866) ].ToString();

				System.Convert.ToInt32( drvwRow[ ResourceStrings.GetString(1387430872) ] );
				System.Convert.ToInt32( drvwRow[ ResourceStrings.GetString(1387430902) ] );

				// This value comes from the column that RecursiveSerializer fills with GetNodePath
				// of the parent, so it identifies the parent by its position path.
				string strParentSerial = drvwRow[ ResourceStrings.GetString(1387430884) ].ToString();
				
				string strSerial	   = drvwRow[ ResourceStrings.GetString(1387433315) ].ToString();
				string strRelateSerial = drvwRow[ ResourceStrings.GetString(1387431575) ].ToString();

				TreeNode ndeAdd     = new TreeNode();
				ndeAdd.Text			= strText;
				
			
				ndeAdd.ImageKey     = strImgKey;
				ndeAdd.SelectedImageKey= strImgKey ;
				
				NodeData objCategory	 = new NodeData();
				objCategory.SetSerial( strSerial );
				// The row's second value column goes into the NodeData text, and
				// RecursiveSerializer writes it back to the same column.
				objCategory.SetText( strRelateSerial );

				ndeAdd.Tag			= objCategory;
				
				// Level 1 rows are the root's children, because RecursiveSerializer writes
				// node.Level and the root sits at level 0.
				if( 1 == intLevel )
				{
					
					fndeRootNode.Nodes.Add(ndeAdd);
				}
				else
				{
					DataView dvwFind			= dtbLinked.DefaultView;
					
					// The parent is looked up among rows already placed in dtbLinked. When no row
					// matches, the node is built but never attached, and its subtree attaches to
					// it, so none of them reach the tree.
					dvwFind.RowFilter				= ResourceStrings.GetString(1387430792) + strParentSerial + ResourceStrings.GetString(1387433669); 
					if( 0 < dvwFind.Count )
					{
						DataRowView drvwParent		= dvwFind[0];
						TreeNode ndeParent			= (TreeNode)drvwParent[ ResourceStrings.GetString(1387432979) ];

						ndeParent.Nodes.Add( ndeAdd );
					}

				}

				string strIsExpand	= drvwRow[ ResourceStrings.GetString(1387433037) ].ToString(); 
				bool blnIsExpand	= false;
				bool.TryParse( strIsExpand, out blnIsExpand );
				if( blnIsExpand ) ndeAdd.Expand();

				// A row carrying the same values plus the TreeNode itself is kept in dtbLinked, so
				// rows of the next level can find this node as their parent.
				DataRow drwAdd					= dtbLinked.NewRow();
				drwAdd[ ResourceStrings.GetString(1387433017) ]		= drvwRow[ ResourceStrings.GetString(1387433017) ];
				drwAdd[ ResourceStrings.GetString(1387433071) ]		= drvwRow[ ResourceStrings.GetString(1387433071) ];
				drwAdd[ ResourceStrings.GetString(1387433006) ]		= drvwRow[ ResourceStrings.GetString(1387433006) ];
				drwAdd[ ResourceStrings.GetString(1387430866) ]		= drvwRow[ ResourceStrings.GetString(1387430866) ];
				drwAdd[ ResourceStrings.GetString(1387433315) ]		= drvwRow[ ResourceStrings.GetString(1387433315) ];
				drwAdd[ ResourceStrings.GetString(1387430872) ]		= drvwRow[ ResourceStrings.GetString(1387430872) ];
				drwAdd[ ResourceStrings.GetString(1387430902) ]		= drvwRow[ ResourceStrings.GetString(1387430902) ];
				drwAdd[ ResourceStrings.GetString(1387430884) ]		= drvwRow[ ResourceStrings.GetString(1387430884) ];
				drwAdd[ ResourceStrings.GetString(1387433037) ]		= drvwRow[ ResourceStrings.GetString(1387433037) ];
				drwAdd[ ResourceStrings.GetString(1387430804) ]		= drvwRow[ ResourceStrings.GetString(1387430804) ];
				drwAdd[ ResourceStrings.GetString(1387432979) ]		= ndeAdd;

				dtbLinked.Rows.Add(drwAdd);
			}
		}																															
	}

	/// <summary>
	/// Clears fdtbCategory's rows and writes one row per node below the root, in depth-first
	/// preorder; the root itself gets no row.
	/// </summary>
	private void SerializeDataTableFromNodes()
	{
		if(this.fdtbCategory == null)
		{
			return;
		}

		this.fdtbCategory.Rows.Clear();
		this.RecursiveSerializer(fndeRootNode);

	}

	/// <summary>
	/// For each child, writes its text, level, index and path, its NodeData values, its parent's
	/// level, index and path, its expanded state and its ImageKey. It then descends into that
	/// child's children before moving to the next sibling.
	/// </summary>
	private void RecursiveSerializer( TreeNode tndParent )
	{
		TreeNodeCollection ndeChildren = tndParent.Nodes;
		foreach( TreeNode node in ndeChildren )
		{
			DataRow drwParam			= fdtbCategory.NewRow();
			drwParam[ ResourceStrings.GetString(1387433017) ]	= node.Text;
			drwParam[ ResourceStrings.GetString(1387433071) ]	= node.Level;
			drwParam[ ResourceStrings.GetString(1387433006) ]	= node.Index;

			string strPath = GetNodePath(node);
			drwParam[ ResourceStrings.GetString(1387430866) ]	= strPath;

			// A node without a Tag, such as one AddNodeFromDialog has added but not yet tagged,
			// leaves both serial columns at their defaults.
			if( node.Tag != null )
			{
				string strSerial		= String.Empty;
				string strRelateSerial	= String.Empty;
				NodeTagHelper.GetSerialAndText( node.Tag, out strSerial, out strRelateSerial );
				drwParam[ ResourceStrings.GetString(1387433315) ]		= strSerial;
				drwParam[ ResourceStrings.GetString(1387431575) ]		= strRelateSerial;
			}
			
			drwParam[ ResourceStrings.GetString(1387430872) ]	= tndParent.Level;
			drwParam[ ResourceStrings.GetString(1387430902) ]	= tndParent.Index;
			string strParentPath = GetNodePath(tndParent);
			drwParam[ ResourceStrings.GetString(1387430884) ]	= strParentPath;

			bool blnIsExpand = false;
			if( node.IsExpanded ) blnIsExpand = true;

			drwParam[ ResourceStrings.GetString(1387433037) ] = blnIsExpand;
			string strImageKey = node.ImageKey;
			drwParam[ ResourceStrings.GetString(1387430804) ]	= strImageKey;

			fdtbCategory.Rows.Add(drwParam);

			if( 0 < node.Nodes.Count)
			{
				RecursiveSerializer(node);
			}
		}
	}

	#endregion METHODS:serializing_controls
	#region METHODS:system
	
	/// <summary>
	/// Depth-first preorder: each child is followed immediately by its own subtree. tndParent is
	/// not included.
	/// </summary>
	private ArrayList Descendants( TreeNode tndParent )
	{
		ArrayList alstNodes		= new ArrayList();

		TreeNodeCollection ndeChildren = tndParent.Nodes;

		foreach( TreeNode node in ndeChildren )
		{
			alstNodes.Add(node);
			if( 0 < node.Nodes.Count )
			{
				ArrayList alstChildren = this.Descendants(node);
				for(int intIdx = 0; intIdx < alstChildren.Count; intIdx++)
				{
					alstNodes.Add( alstChildren[intIdx] );
				}
			}
		}

		return alstNodes;
	}

	/// <summary>
	/// Returns, in order, the siblings that come after tndTarget; tndTarget needs a parent.
	/// </summary>
	private TreeNode[] Brothers( TreeNode tndTarget )
	{
		TreeNode tndParent   = tndTarget.Parent;
		ArrayList alstBrothers = new ArrayList();

		int intTargetIndex = tndTarget.Index;
		for( int intIdx = 0; intIdx < tndParent.Nodes.Count; intIdx++ )
		{
			if( intIdx > intTargetIndex )
			{
				alstBrothers.Add( tndParent.Nodes[intIdx] );
			}
		}

		TreeNode[] ndeBrothers = (TreeNode[])alstBrothers.ToArray( typeof(TreeNode) );

		return ndeBrothers; 
	}

	#endregion METHODS:system
	#region METHODS:event

	/// <summary>
	/// A right click selects the clicked node, so methods that act on SelectedNode act on the node
	/// under the click.
	/// </summary>
	private void OnClickNode( object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e )
	{
		if( e.Button == MouseButtons.Right )
		{
			this.tvwCategory.SelectedNode = e.Node;
		}
	}


	private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{

	}

	/// <summary>
	/// Disables the context menu while a label is edited; OnAfterLabelEdit enables it again in its
	/// finally, on every path.
	/// </summary>
	private void OnBeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
	{
		try
		{
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if(this.ContextMenuStrip != null)
			{
				this.ContextMenuStrip.Enabled = false;
			}
		}
	}

	/// <summary>
	/// Applies the edited label, then raises EntryLabelEdited for entry nodes or GroupLabelEdited
	/// for group-key nodes; folders and other keys raise neither. Exceptions from subscribers are
	/// shown through ErrorReporter.ShowError instead of propagating.
	/// </summary>
	private void OnAfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// A null Label means the edit ended without a change; the return still passes through
			// finally, which restores the cursor and the context menu.
			if(e.Label == null) return;

			string strText = e.Label;
			int intLength  = e.Label.Length;

			// Labels longer than AppInfo.MaxLabelLength are cut to that length. The edit is then
			// cancelled, or the tree view would put the full typed label back afterwards.
			if( AppInfo.MaxLabelLength < strText.Length )
			{
				strText = strText.Substring( 0, AppInfo.MaxLabelLength );
				e.CancelEdit = true;
			}

			// The text is set here even when it was not cut, so subscribers already read the new
			// label from e.Node.Text.
			e.Node.Text = strText;

			if(EntryImageKey == e.Node.ImageKey)
			{
				if( this.fhdlEntryLabelEdited != null )
				{
					this.fhdlEntryLabelEdited(this, e);
				}
			} 
			else if( GroupImageKey == e.Node.ImageKey )
			{
				if( this.fhdlGroupLabelEdited != null )
				{
					this.fhdlGroupLabelEdited(this, e);
				}
			}
		}
		catch( Exception se)
		{
			ErrorReporter.ShowError(this, se);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if(this.ContextMenuStrip != null)
			{
				this.ContextMenuStrip.Enabled = true;
			}
		}
	}

	/// <summary>
	/// Entry nodes raise only EntrySelected. Every other node raises NodeSelected first and then
	/// either RootSelected or ChildSelected, depending on whether it is the root.
	/// </summary>
	private void OnAfterSelectedIndexChanged(object sender, System.Windows.Forms.TreeViewEventArgs e)
	{
		try
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			if(EntryImageKey == e.Node.ImageKey)
			{
				if( this.fhdlEntrySelected != null )
				{
					this.fhdlEntrySelected(this, e);
				}

			} 
			else
			{
				if( this.fhdlNodeSelected != null )
				{
					this.fhdlNodeSelected(this, e);
				}
				if( e.Node == fndeRootNode )
				{
					if( this.fhdlRootSelected != null )
					{
						this.fhdlRootSelected(this, e);
					}
				}
				else
				{
					if( this.fhdlChildSelected != null )
					{
						this.fhdlChildSelected(this, e);
					}
				}
			}
		}
		catch( Exception se)
		{
			ErrorReporter.ShowError(this, se);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}
	
	/// <summary>
	/// Keeps check states consistent after a user change: the changed node's descendants take its
	/// state, and every ancestor is then recomputed from its own descendants.
	/// </summary>
	private void OnAfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
	{
		if( m_blnLockCheckEvent ) return;

		try
		{
			m_blnLockCheckEvent  = true;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			TreeNode tndChanged = e.Node;
			bool     blnChecked	= tndChanged.Checked;

			int intChildren     = tndChanged.Nodes.Count;
			if( 0 < intChildren )
			{
				// Each assignment here raises AfterCheck again, and the lock turns those calls
				// into immediate returns.
				SetCheckedBelow( tndChanged, blnChecked );
			}

			// Ancestors come nearest first, up to the top-level node. Each becomes checked when
			// any of its descendants is checked and unchecked otherwise. Example: unchecking the
			// only checked leaf under folder F unchecks F, and the root as well if nothing else
			// below it is checked.
			ArrayList alstAncestors = Ascendants(tndChanged);
			for(int intIdx = 0; intIdx < alstAncestors.Count; intIdx++)
			{
				TreeNode tndParent = (TreeNode)alstAncestors[intIdx];
				this.UpdateCheckFromBelow(tndParent);
			}
		}
		catch( Exception se)
		{
			ErrorReporter.ShowError(this, se);
		}
		finally
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
			m_blnLockCheckEvent  = false;
		}

	}
	
	/// <summary>
	/// True when tndParent is any ancestor of tndTest, found by walking up the parent chain; false
	/// once the top is reached.
	/// </summary>
	private bool IsDescendants( TreeNode tndParent, TreeNode tndTest)
	{
		if( tndTest.Parent == tndParent ) return true;
		if( tndTest.Parent != null ) return IsDescendants( tndParent, tndTest.Parent );

		return false;
	}

	/// <summary>
	/// Unlike IsDescendants, true only for a direct child.
	/// </summary>
	private bool IsOffSpring( TreeNode tndParent, TreeNode tndTest)
	{
		if( tndTest.Parent == tndParent ) return true;
	
		return false;
	}

	private bool IsSameTree( TreeNode tndFirst, TreeNode tndSecond)
	{
		if( tndFirst.TreeView == tndSecond.TreeView ) return true;
	
		return false;
	}
	#endregion METHODS:event

	#region METHODS:tree_node_serializer
	/// <summary>
	/// Every node of the tree, in the order CollectAllNodes produces.
	/// </summary>
	internal TreeNode[] GetAllNodes()
	{
		ArrayList alstNodes = CollectAllNodes( this.tvwCategory );
		
		return (TreeNode[])alstNodes.ToArray( typeof(TreeNode) );
	}

	/// <summary>
	/// All top-level nodes come first, followed by the descendants of each top-level node in turn,
	/// as CollectNodesRecursive lists them.
	/// </summary>
	internal ArrayList CollectAllNodes( TreeView tvwTarget )
	{
		ArrayList alstNodes			= new ArrayList();
		TreeNodeCollection ndeSource= tvwTarget.Nodes;

		alstNodes.AddRange( ndeSource );
		foreach(TreeNode node in ndeSource)
		{
			if( 0 < node.Nodes.Count )
			{
				alstNodes.AddRange( CollectNodesRecursive(node) );
			}
		}

		return alstNodes;
	}


	/// <summary>
	/// Lists every descendant of tndParent: all direct children first, then each child's
	/// descendants in child order. Example: for children A and B where A has a child A1, the result
	/// is A, B, A1, which differs from the preorder of Descendants.
	/// </summary>
	internal ArrayList CollectNodesRecursive( TreeNode tndParent )
	{
		ArrayList alstChildren			= new ArrayList();
		TreeNodeCollection ndeChildren	= tndParent.Nodes;

		alstChildren.AddRange( ndeChildren );
		
		foreach(TreeNode node in ndeChildren)
		{
			if( 0 < tndParent.Nodes.Count )
			{
				alstChildren.AddRange( CollectNodesRecursive(node) );
			}
		}

		return alstChildren;
	}

	/// <summary>
	/// When blnOnlyChecked is true, only checked entries are returned. Non-entry nodes are never
	/// returned; their subtrees are searched instead.
	/// </summary>
	internal ArrayList CollectEntries( TreeNode tndParent, bool blnOnlyChecked )
	{
		ArrayList alstSelected				= new ArrayList();
		TreeNodeCollection ndeChild			= tndParent.Nodes;

		foreach(TreeNode node in ndeChild)
		{
			// An entry's own children are never searched, whether or not the entry is returned.
			if( EntryImageKey == node.ImageKey )
			{
				if( blnOnlyChecked )
				{
					if( node.Checked == true )
					{
						alstSelected.Add(node);
					}
				}
				else
				{
					alstSelected.Add(node);
				}
			}
			else if( 0 < tndParent.Nodes.Count )
			{
				alstSelected.AddRange( CollectEntries(node, blnOnlyChecked) );
			}
		}

		return alstSelected;
	}

	/// <summary>
	/// Searches only beneath checked nodes, in preorder: an unchecked node and its whole subtree
	/// are skipped. With blnOnlyEntries, checked non-entry nodes are not returned, but their
	/// subtrees are still searched.
	/// </summary>
	internal ArrayList CollectCheckedNodes( TreeNode tndParent, bool blnOnlyEntries )
	{
		ArrayList alstSelected				= new ArrayList();
		TreeNodeCollection ndeChild			= tndParent.Nodes;

		foreach(TreeNode node in ndeChild)
		{
			if( node.Checked )
			{
				if( blnOnlyEntries )
				{
					if( EntryImageKey == node.ImageKey )
					{
						alstSelected.Add(node);
					}
				}
				else
				{
					alstSelected.Add(node);
				}

				if( 0 < tndParent.Nodes.Count )
				{
					alstSelected.AddRange( CollectCheckedNodes(node, blnOnlyEntries) );
				}
			}
		}

		return alstSelected;
	}

	/// <summary>
	/// Parents from nearest to the top-level node; empty for a top-level node.
	/// </summary>
	private ArrayList Ascendants( TreeNode tndTarget )
	{
		ArrayList alstNodes		= new ArrayList();
		TreeNode tndAscendant = tndTarget;

		while(true)
		{
			TreeNode tndParent = tndAscendant.Parent;
			if( tndParent == null ) break;

			alstNodes.Add(tndParent);
			tndAscendant  = tndParent;
		}
		return alstNodes;
	}
	/// <summary>
	/// Sets every descendant of tndParent, at any depth, to blnChecked.
	/// </summary>
	private void SetCheckedBelow( TreeNode tndParent, bool blnChecked )
	{
		ArrayList alstChildren = CollectNodesRecursive(tndParent);
		for(int intIdx = 0; intIdx < alstChildren.Count; intIdx++)
		{
			TreeNode tndChild = (TreeNode)alstChildren[intIdx];
			tndChild.Checked = blnChecked;
		}
	}

	/// <summary>
	/// Checks tndParent when any descendant at any depth is checked, not only a direct child; with
	/// no checked descendant it becomes unchecked.
	/// </summary>
	private void UpdateCheckFromBelow( TreeNode tndParent )
	{
		ArrayList alstChildren = CollectNodesRecursive(tndParent);
		bool blnChecked = false;
		for(int intIdx = 0; intIdx < alstChildren.Count; intIdx++)
		{
			TreeNode tndChild = (TreeNode)alstChildren[intIdx];
			if( tndChild.Checked )
			{
				blnChecked = true;
				break;
			}
		}
		tndParent.Checked = blnChecked;
	}

	#endregion

	#region Component Designer generated code

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TreeView tvwCategory;
	private System.Windows.Forms.ImageList imgCategory;
	
	/// <summary>
	/// The designer container owns the image list created with it, and base.Dispose disposes the
	/// child tree view through the Controls collection.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	#region Designer generated code
	
	/// <summary>
	/// Designer setup of the tree view and image list; the constructor then adds docking, check
	/// boxes, the root node and the remaining tree event handlers.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.tvwCategory = new System.Windows.Forms.TreeView();
		this.imgCategory = new System.Windows.Forms.ImageList(components);
		this.SuspendLayout();
		// 
		// tvwCategory
		// 
		this.tvwCategory.AllowDrop = true;
		this.tvwCategory.ImageIndex = 0;
		this.tvwCategory.ImageList = this.imgCategory;
		this.tvwCategory.Location = new System.Drawing.Point(8, 8);
		this.tvwCategory.Name = ResourceStrings.GetString(1387430828);
		this.tvwCategory.SelectedImageIndex = 0;
		this.tvwCategory.Size = new System.Drawing.Size(121, 97);
		this.tvwCategory.TabIndex = 0;
		this.tvwCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		// 
		// imgCategory
		// 
		this.imgCategory.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		this.imgCategory.ImageSize = new System.Drawing.Size(16, 16);
		this.imgCategory.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// HierarchyTreePanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tvwCategory);
		this.Name = ResourceStrings.GetString(1387431576);
		this.ResumeLayout(false);

	}
	#endregion
	
	#endregion Component Designer generated code

}
