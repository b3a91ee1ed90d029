/*
 * Lists, downloads and deletes files that a remote server keeps for a device number, inside a
 * fixed-size window. Login first checks the typed number with checkMacId, then loadPrjList fills
 * the project box, and picking a project makes loadFileList fill the checkbox list with items
 * whose Tag holds the ANTFileInfo used by delete and download. Every server call posts
 * form-encoded text through serverAPI to CloudServerUrl plus an action name, expects a JSON reply
 * whose "code" of "0" means success, and reports any other outcome through an out error string.
 * Downloads go through ServiceAPI, whose DownloadFileEven events drive the shared progress
 * counters and the progress bar. The Loading and Login properties switch which controls are
 * visible and enabled.
 */
namespace IxteRel
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public class ALTALINFrmCloud : Form
    {
        /// <summary>
        /// Filled from the config file in the constructor; CloudServerUrl is the base of every
        /// request address and CloudDevNo seeds the device box.
        /// </summary>
        private CAntArgs _antArgs = new CAntArgs();
        private Button btnDelete;
        private Button btnLoadFile;
        private Button btnLogin;
        private Button btnRefresh;
        /// <summary>
        /// Action names appended to _antArgs.CloudServerUrl to build each request address.
        /// </summary>
        private const string c_check_id = "checkMacId";
        private const string c_server_delete = "delete";
        private const string c_server_file = "fileList";
        private const string c_server_prj = "projectList";
        private const string c_server_url = "http://203.0.113.10:9526/file/";
        private CheckBox cbxReverse;
        private CheckBox cbxSelectAll;
        private ComboBox cbxProject;
        private ColumnHeader colCreateTime;
        private ColumnHeader colFileName;
        /// <summary>
        /// Name and size of the file being downloaded; btnLoadFile_Click sets the name and
        /// downFileStart sets the size, and downFileLoading uses both for the percent label.
        /// </summary>
        private string _curLoadFileName = "";
        private int _curFileSize = 0;
        private string _devNo = "";
        private bool _loading;
        private bool _login;
        /// <summary>
        /// Finished downloads in the current batch, counted against _totalSelectFile; downFileEnd
        /// ends the batch when the two are equal.
        /// </summary>
        private int _totalloadSuccecs = 0;
        private int _totalSelectFile = 0;
        private IContainer components;
        private ProgressBar progressBar;
        /// <summary>
        /// Share of the current file received, from 0 to 100, shown only as a whole number.
        /// </summary>
        private float percent = 0f;
        /// <summary>
        /// Created once per form and used by every server request.
        /// </summary>
        private ExecuteServerAPI serverAPI = ServerAPIFactory.CreateServerAPI();
        private TextBox tbxDevNo;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblCurFileName;
        private Label lblSuccesCount;
        private ListView lvFileList;

        /// <summary>
        /// Loading is set to false before Login is set to false because Loading's setter enables
        /// the list and buttons, and Login's setter then disables them again until a login
        /// succeeds.
        /// </summary>
        public ALTALINFrmCloud()
        {
            this.InitializeComponent();
            this.Loading = false;
            this.Login = false;
            CAntConfig config = new CAntConfig(CAntGlobal.ConfigPath);
            // The sorter must be attached before ListViewSortCtrl can reorder rows on a column
            // click.
            this.lvFileList.ListViewItemSorter = new ListViewColumnSorter();
            // ReadSysArgs fills _antArgs in place, so DevNo is read only after it returns.
            config.ReadSysArgs(ref this._antArgs);
            this.DevNo = this._antArgs.CloudDevNo;
            this.tbxDevNo.Text = this.DevNo;
        }

        /// <summary>
        /// Deletes the checked files with one server call each after the user confirms, and stops
        /// at the first error.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.String38, Properties.Resources.String39, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                return;
            }
            if (this.lvFileList.CheckedItems.Count == 0)
            {
                return;
            }
            string errorStr = "";
            int count = this.lvFileList.CheckedItems.Count;
            this.progressBar.Maximum = count;
            this.progressBar.Value = 0;
            this.Loading = true;
            // Walks backward because each success removes the item, which shrinks CheckedItems;
            // with 3 checked, i runs 2, 1, 0, and removing index 2 leaves indexes 1 and 0
            // unchanged.
            for (int i = count - 1; i >= 0; i--)
            {
                ListViewItem item = this.lvFileList.CheckedItems[i];
                ANTFileInfo tag = item.Tag as ANTFileInfo;
                if (tag != null)
                {
                    this.lblCurFileName.Text = tag.name;
                    int id = tag.id;
                    this.deleteFile(id, out errorStr);
                    // Items already deleted stay removed from the view, and items not yet reached
                    // stay in it, still checked.
                    if (!string.IsNullOrEmpty(errorStr))
                    {
                        MessageBox.Show(errorStr);
                        this.Loading = false;
                        this.lvFileList.EndUpdate();
                        return;
                    }
                    // count - i gives the running total; with count 3, i = 2 shows "1/3" and i = 0
                    // shows "3/3".
                    this.lblSuccesCount.Text = string.Format("{0}/{1}", (count - i).ToString(), count);
                    this.progressBar.Value++;
                    this.lvFileList.Items.Remove(item);
                    // The loop runs on the UI thread, so DoEvents lets the label and progress bar
                    // repaint between calls.
                    Application.DoEvents();
                }
            }
            this.progressBar.Value = this.progressBar.Maximum;
            this.Loading = false;
            // With nothing left in the list, the login handler runs again, which checks the device
            // once more and reloads the project list.
            if (this.lvFileList.Items.Count == 0)
            {
                this.btnLogin_Click(null, null);
            }
        }

        /// <summary>
        /// Does nothing when no item is checked; otherwise each checked file goes to &lt;chosen
        /// folder&gt;\&lt;project&gt;\&lt;name&gt;.
        /// </summary>
        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            if (this.lvFileList.CheckedItems.Count != 0)
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog {
                    Description = Properties.Resources.String35
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string folder = dialog.SelectedPath;
                    FileInfo info = new FileInfo(folder);
                    // If the chosen path does not carry the directory attribute, its parent folder
                    // is used instead, and that folder is created if missing.
                    if ((info.Attributes & FileAttributes.Directory) == 0)
                    {
                        if (!Directory.Exists(info.Directory.FullName))
                        {
                            Directory.CreateDirectory(info.Directory.FullName);
                        }
                        folder = info.Directory.FullName;
                    }
                    else if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    string prjName = this.cbxProject.SelectedItem.ToString();
                    // For example, choosing C:\Data with project P gives C:\Data\P\, and a file
                    // a.bin is written to C:\Data\P\a.bin.
                    folder = folder + @"\" + prjName + @"\";
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    // A batch that ended in an error left its count behind, so each batch counts from 0.
                    this._totalloadSuccecs = 0;
                    this._totalSelectFile = this.lvFileList.CheckedItems.Count;
                    this.lblSuccesCount.Text = string.Format("{0}/{1}", this._totalloadSuccecs, this._totalSelectFile);
                    this.Loading = true;
                    foreach (ListViewItem item in this.lvFileList.CheckedItems)
                    {
                        ANTFileInfo fileInfo = item.Tag as ANTFileInfo;
                        if (fileInfo != null)
                        {
                            this._curLoadFileName = fileInfo.name;
                            string path = folder + fileInfo.name;
                            // Progress for this file is reported through
                            // ServiceAPI.DownloadFileEven, which this form handles in
                            // ServiceAPI_DownloadFileEven.
                            ServiceAPI.DownloadFile(fileInfo.url, path);
                            Thread.Sleep(100);
                        }
                    }
                    // Opens Explorer with the project folder selected.
                    Process.Start("Explorer", "/select,\"" + folder + "\"");
                }
            }
        }

        /// <summary>
        /// Login becomes true only when the device check passes, the project list loads without
        /// error and holds at least one project.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string errorStr = "";
            string devNo = this.tbxDevNo.Text;
            if (string.IsNullOrEmpty(devNo))
            {
                MessageBox.Show(Properties.Resources.String36);
            }
            else if (!this.checkMacId(devNo, out errorStr))
            {
                this.Login = false;
                MessageBox.Show(errorStr);
            }
            else
            {
                this.DevNo = devNo;
                // Only the in-memory settings are updated here.
                this._antArgs.CloudDevNo = this.DevNo;
                List<string> projects = this.loadPrjList(devNo, out errorStr);
                if (!string.IsNullOrEmpty(errorStr))
                {
                    MessageBox.Show(errorStr);
                }
                else
                {
                    this.Login = true;
                    this.cbxProject.Items.Clear();
                    for (int i = 0; i < projects.Count; i++)
                    {
                        this.cbxProject.Items.Add(projects[i]);
                    }
                    if (this.cbxProject.Items.Count == 0)
                    {
                        this.Login = false;
                        MessageBox.Show(Properties.Resources.String37);
                    }
                    else
                    {
                        // Moving the selection from -1 to 0 raises SelectedIndexChanged, which
                        // loads the file list for the first project.
                        this.cbxProject.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the projects for the current DevNo and shows the first project's files; a failed
        /// project load clears Login and returns early.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.btnRefresh.Enabled = false;
            string errorStr = "";
            List<string> projects = this.loadPrjList(this.DevNo, out errorStr);
            if (!string.IsNullOrEmpty(errorStr))
            {
                MessageBox.Show(errorStr);
                this.Login = false;
                return;
            }
            this.Login = true;
            this.cbxProject.Items.Clear();
            for (int i = 0; i < projects.Count; i++)
            {
                this.cbxProject.Items.Add(projects[i]);
            }
            if (this.cbxProject.Items.Count == 0)
            {
                MessageBox.Show(Properties.Resources.String37);
                return;
            }
            // After Items.Clear the index is -1, so setting 0 raises
            // cbxProject_SelectedIndexChanged, which fills the list before the lines below rebuild
            // it again.
            this.cbxProject.SelectedIndex = 0;
            string prjName = this.cbxProject.SelectedItem.ToString();
            // On failure loadFileList still returns a list, empty or partly filled, so the loop
            // below always has something to iterate.
            List<ANTFileInfo> lst = this.loadFileList(this.DevNo, prjName, out errorStr);
            this.lvFileList.BeginUpdate();
            this.lvFileList.Items.Clear();
            for (int j = 0; j < lst.Count; j++)
            {
                ListViewItem item = new ListViewItem {
                    Text = lst[j].name,
                    Tag = lst[j]
                };
                this.lvFileList.Items.Add(item);
                item.SubItems.Add(lst[j].updateTime);
            }
            this.lvFileList.EndUpdate();
            this.btnRefresh.Enabled = true;
        }

        /// <summary>
        /// Returns true only when the reply code is "0"; a code of "-1" maps to a resource message,
        /// other codes use the server's "msg", and a null reply or any exception also returns false
        /// with a message.
        /// </summary>
        private bool checkMacId(string macId, out string errorStr)
        {
            // Escaping keeps characters such as & or = in the device number from splitting the
            // form fields.
            string data = string.Format("macId={0}", Uri.EscapeDataString(macId));
            List<string> headers = new List<string> {
                "charset=UTF-8"
            };
            errorStr = "";
            try
            {
                JObject response = (JObject) JsonConvert.DeserializeObject(this.serverAPI.ExecuteCommand(this._antArgs.CloudServerUrl + c_check_id, headers, data));
                if (response == null)
                {
                    errorStr = Properties.Resources.String33;
                    return false;
                }
                if (response["code"].ToString() == "0")
                {
                    return true;
                }
                if (response["code"].ToString() == "-1")
                {
                    errorStr = Properties.Resources.String34;
                }
                else
                {
                    errorStr = response["msg"].ToString();
                }
            }
            catch (Exception exception)
            {
                errorStr = exception.Message;
            }
            return false;
        }

        /// <summary>
        /// Shows any load error but still rebuilds the list, which is left empty or partly filled
        /// when the load failed; the second column shows updateTime.
        /// </summary>
        private void cbxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            string errorStr = "";
            string prjName = this.cbxProject.SelectedItem.ToString();
            List<ANTFileInfo> lst = this.loadFileList(this.DevNo, prjName, out errorStr);
            if (!string.IsNullOrEmpty(errorStr))
            {
                MessageBox.Show(errorStr);
            }
            this.lvFileList.BeginUpdate();
            this.lvFileList.Items.Clear();
            for (int i = 0; i < lst.Count; i++)
            {
                ListViewItem item = new ListViewItem {
                    Text = lst[i].name,
                    Tag = lst[i]
                };
                this.lvFileList.Items.Add(item);
                item.SubItems.Add(lst[i].updateTime);
            }
            this.lvFileList.EndUpdate();
        }

        /// <summary>
        /// Flips every item's check each time the box changes, whether it was checked or cleared.
        /// </summary>
        private void cbxReverse_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.lvFileList.Items.Count; i++)
            {
                this.lvFileList.Items[i].Checked = !this.lvFileList.Items[i].Checked;
            }
        }

        /// <summary>
        /// Sets every item's check to match the box.
        /// </summary>
        private void cbxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbxSelectAll.Checked)
            {
                for (int i = 0; i < this.lvFileList.Items.Count; i++)
                {
                    this.lvFileList.Items[i].Checked = true;
                }
            }
            else
            {
                for (int j = 0; j < this.lvFileList.Items.Count; j++)
                {
                    this.lvFileList.Items[j].Checked = false;
                }
            }
        }

        /// <summary>
        /// Leaves errorStr empty on success; a null reply, a non-"0" code or an exception fills it,
        /// and btnDelete_Click stops on that.
        /// </summary>
        private void deleteFile(int id, out string errorStr)
        {
            List<string> headers = new List<string> {
                "charset=UTF-8"
            };
            errorStr = "";
            string data = string.Format("id={0}", id);
            try
            {
                JObject response = (JObject) JsonConvert.DeserializeObject(this.serverAPI.ExecuteCommand(this._antArgs.CloudServerUrl + c_server_delete, headers, data));
                if (response == null)
                {
                    errorStr = Properties.Resources.String33;
                }
                else if (response["code"].ToString() != "0")
                {
                    errorStr = response["msg"].ToString();
                }
            }
            catch (Exception exception)
            {
                errorStr = exception.Message;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Counts a finished file and updates the "done/total" label; with 3 files the label reads
        /// 1/3, 2/3, 3/3, and then the counters reset and Loading turns off.
        /// </summary>
        private void downFileEnd(string info)
        {
            this._totalloadSuccecs++;
            this.progressBar.Value = this._totalloadSuccecs;
            this.lblSuccesCount.Text = string.Format("{0}/{1}", this._totalloadSuccecs, this._totalSelectFile);
            if (this._totalloadSuccecs == this._totalSelectFile)
            {
                this.resetLoadInfo();
                this.Loading = false;
            }
        }

        /// <summary>
        /// Hides the progress controls and clears the bar, but leaves the counters as they are
        /// until btnLoadFile_Click starts a new batch.
        /// </summary>
        private void downFileError(string info)
        {
            this.Loading = false;
            this.progressBar.Value = 0;
        }

        /// <summary>
        /// info is the amount received so far, in the unit downFileStart was given; receiving
        /// 512000 of 2048000 gives 0.25, then 25, shown as "name   25%".
        /// </summary>
        private void downFileLoading(string info)
        {
            this.progressBar.Value = this._totalloadSuccecs;
            this.percent = float.Parse(info) / this._curFileSize;
            this.percent = this.percent * 100f;
            this.lblCurFileName.Text = this._curLoadFileName + "   " + ((int) this.percent).ToString() + "%";
        }

        /// <summary>
        /// info is the file's total size as text; the bar's Maximum is the file count, so the bar
        /// tracks whole files while the label tracks bytes.
        /// </summary>
        private void downFileStart(string info)
        {
            this._curFileSize = int.Parse(info);
            this.progressBar.Maximum = this._totalSelectFile;
        }

        /// <summary>
        /// Requests page 1 with a page size of 9999 so one call returns the whole list, and turns
        /// each entry of data.list into an ANTFileInfo.
        /// </summary>
        private List<ANTFileInfo> loadFileList(string devNo, string prjName, out string errorStr)
        {
            Console.WriteLine(Uri.EscapeDataString(prjName));
            string data = string.Format("macId={0}&project={1}&pageIndex={2}&pageSize={3}", Uri.EscapeDataString(devNo), Uri.EscapeDataString(prjName), 1, 9999);
            List<string> headers = new List<string> {
                "charset=UTF-8"
            };
            List<ANTFileInfo> files = new List<ANTFileInfo>();
            errorStr = "";
            try
            {
                JObject response = (JObject) JsonConvert.DeserializeObject(this.serverAPI.ExecuteCommand(this._antArgs.CloudServerUrl + c_server_file, headers, data));
                if (response == null)
                {
                    errorStr = Properties.Resources.String33;
                    return files;
                }
                if (response["code"].ToString() == "0")
                {
                    if (response["data"] != null)
                    {
                        foreach (JToken token in response["data"]["list"].ToArray())
                        {
                            string json = token.ToString();
                            ANTFileInfo item = JsonHelp.DeserializeObject<ANTFileInfo>(json);
                            string url = item.url;
                            int slashIndex = url.LastIndexOf("/");
                            if (slashIndex >= 0)
                            {
                                string fileName = url.Substring(slashIndex + 1);
                                url = url.Substring(0, slashIndex + 1);
                                item.url = url + Uri.EscapeDataString(fileName);
                                files.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    errorStr = response["msg"].ToString();
                }
                return files;
            }
            catch (Exception exception)
            {
                errorStr = exception.Message;
                return files;
            }
        }

        /// <summary>
        /// Expects "data" to be an array of objects, each with a "project" field, and returns those
        /// names in server order.
        /// </summary>
        private List<string> loadPrjList(string devNo, out string errorStr)
        {
            string data = string.Format("macId={0}", Uri.EscapeDataString(devNo));
            List<string> headers = new List<string> {
                "charset=UTF-8"
            };
            List<string> projects = new List<string>();
            errorStr = "";
            try
            {
                JObject response = (JObject) JsonConvert.DeserializeObject(this.serverAPI.ExecuteCommand(this._antArgs.CloudServerUrl + c_server_prj, headers, data));
                if (response == null)
                {
                    errorStr = Properties.Resources.String33;
                    return projects;
                }
                if (response["code"].ToString() == "0")
                {
                    if (response["data"] != null)
                    {
                        JToken[] tokenArray = response["data"].ToArray();
                        for (int i = 0; i < tokenArray.Length; i++)
                        {
                            projects.Add(tokenArray[i]["project"].ToString());
                        }
                    }
                }
                else
                {
                    errorStr = response["msg"].ToString();
                }
                return projects;
            }
            catch (Exception exception)
            {
                errorStr = exception.Message;
                return projects;
            }
        }

        /// <summary>
        /// Sorting is handled by ListViewSortCtrl; the selection handler it calls afterwards has an
        /// empty body.
        /// </summary>
        private void lvFileList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewSortCtrl.ListView_ColumnClick(sender, e);
            this.lvFileList_SelectedIndexChanged(null, null);
        }

        private void lvFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the per-batch counters and current-file fields so the next batch starts from
        /// zero.
        /// </summary>
        private void resetLoadInfo()
        {
            this._curLoadFileName = "";
            this.percent = 0f;
            this._totalSelectFile = 0;
            this._totalloadSuccecs = 0;
            this._curFileSize = 0;
        }

        /// <summary>
        /// Routes each download state to its handler; states with no matching case are ignored.
        /// </summary>
        private void ServiceAPI_DownloadFileEven(DownloadFileState state, string info)
        {
            switch (state)
            {
                case DownloadFileState.ERROR:
                    this.downFileError(info);
                    break;

                case DownloadFileState.START:
                    this.downFileStart(info);
                    break;

                case DownloadFileState.DOWNLOADING:
                    this.downFileLoading(info);
                    break;

                case DownloadFileState.END:
                    this.downFileEnd(info);
                    break;
            }
        }

        /// <summary>
        /// DevNo follows the text box, so Refresh uses whatever is typed even before Login is
        /// pressed again.
        /// </summary>
        private void tbxDevNo_TextChanged(object sender, EventArgs e)
        {
            this.DevNo = this.tbxDevNo.Text;
        }

        /// <summary>
        /// The event belongs to the ServiceAPI type rather than to this form, so the handler is
        /// removed on close to stop events from reaching a closed form.
        /// </summary>
        private void ALTALINFrmCloud_FormClosed(object sender, FormClosedEventArgs e)
        {
            ServiceAPI.DownloadFileEven -= new ServiceAPI.DownloadFileEvenHandler(this.ServiceAPI_DownloadFileEven);
        }

        private void ALTALINFrmCloud_Load(object sender, EventArgs e)
        {
            // Subscribing here, rather than in the constructor, pairs with the removal in
            // FormClosed.
            ServiceAPI.DownloadFileEven += new ServiceAPI.DownloadFileEvenHandler(this.ServiceAPI_DownloadFileEven);
        }

        /// <summary>
        /// Builds the controls, loads their text and layout from the form's resources, and wires
        /// every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ALTALINFrmCloud));
            this.label1 = new Label();
            this.btnLogin = new Button();
            this.tbxDevNo = new TextBox();
            this.lvFileList = new ListView();
            this.colFileName = new ColumnHeader();
            this.colCreateTime = new ColumnHeader();
            this.btnLoadFile = new Button();
            this.label2 = new Label();
            this.cbxProject = new ComboBox();
            this.btnRefresh = new Button();
            this.progressBar = new ProgressBar();
            this.label3 = new Label();
            this.lblCurFileName = new Label();
            this.lblSuccesCount = new Label();
            this.label4 = new Label();
            this.cbxSelectAll = new CheckBox();
            this.cbxReverse = new CheckBox();
            this.btnDelete = new Button();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            resources.ApplyResources(this.tbxDevNo, "tbxDevNo");
            this.tbxDevNo.Name = "tbxDevNo";
            this.tbxDevNo.TextChanged += new EventHandler(this.tbxDevNo_TextChanged);
            resources.ApplyResources(this.lvFileList, "lvFileList");
            this.lvFileList.CheckBoxes = true;
            this.lvFileList.Columns.AddRange(new ColumnHeader[] { this.colFileName, this.colCreateTime });
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.GridLines = true;
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = View.Details;
            this.lvFileList.ColumnClick += new ColumnClickEventHandler(this.lvFileList_ColumnClick);
            resources.ApplyResources(this.colFileName, "colFileName");
            resources.ApplyResources(this.colCreateTime, "colCreateTime");
            resources.ApplyResources(this.btnLoadFile, "btnLoadFile");
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new EventHandler(this.btnLoadFile_Click);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.cbxProject, "cbxProject");
            this.cbxProject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxProject.FormattingEnabled = true;
            this.cbxProject.Name = "cbxProject";
            this.cbxProject.SelectedIndexChanged += new EventHandler(this.cbxProject_SelectedIndexChanged);
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.lblCurFileName, "lblCurFileName");
            this.lblCurFileName.Name = "lblCurFileName";
            resources.ApplyResources(this.lblSuccesCount, "lblSuccesCount");
            this.lblSuccesCount.Name = "lblSuccesCount";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.cbxSelectAll, "cbxSelectAll");
            this.cbxSelectAll.ForeColor = Color.Blue;
            this.cbxSelectAll.Name = "cbxSelectAll";
            this.cbxSelectAll.UseVisualStyleBackColor = true;
            this.cbxSelectAll.CheckedChanged += new EventHandler(this.cbxSelectAll_CheckedChanged);
            resources.ApplyResources(this.cbxReverse, "cbxReverse");
            this.cbxReverse.ForeColor = Color.Blue;
            this.cbxReverse.Name = "cbxReverse";
            this.cbxReverse.UseVisualStyleBackColor = true;
            this.cbxReverse.CheckedChanged += new EventHandler(this.cbxReverse_CheckedChanged);
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.cbxReverse);
            base.Controls.Add(this.cbxSelectAll);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.lblSuccesCount);
            base.Controls.Add(this.lblCurFileName);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.progressBar);
            base.Controls.Add(this.btnRefresh);
            base.Controls.Add(this.cbxProject);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lvFileList);
            base.Controls.Add(this.btnLoadFile);
            base.Controls.Add(this.tbxDevNo);
            base.Controls.Add(this.btnLogin);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ALTALINFrmCloud";
            base.ShowIcon = false;
            base.FormClosed += new FormClosedEventHandler(this.ALTALINFrmCloud_FormClosed);
            base.Load += new EventHandler(this.ALTALINFrmCloud_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// While true, shows the progress controls and disables the list, project box, download and
        /// delete; setting it to false re-enables them whatever Login is.
        /// </summary>
        public bool Loading
        {
            get
            {
                return this._loading;
            }
            set
            {
                this._loading = value;
                this.label3.Visible = this._loading;
                this.lblCurFileName.Visible = this._loading;
                this.lblSuccesCount.Visible = this._loading;
                this.progressBar.Visible = this._loading;
                this.btnLoadFile.Enabled = !this._loading;
                this.lvFileList.Enabled = !this._loading;
                this.cbxProject.Enabled = !this._loading;
                this.btnDelete.Enabled = !this._loading;
            }
        }

        /// <summary>
        /// Enables or disables refresh, the project box, the list, download and delete together;
        /// whichever of Login or Loading is set last decides the shared controls.
        /// </summary>
        public bool Login
        {
            get
            {
                return this._login;
            }
            set
            {
                this._login = value;
                this.btnRefresh.Enabled = this._login;
                this.cbxProject.Enabled = this._login;
                this.lvFileList.Enabled = this._login;
                this.btnLoadFile.Enabled = this._login;
                this.btnDelete.Enabled = this._login;
            }
        }

        /// <summary>
        /// Set from the text box and after a passing device check; every server request uses this
        /// value as macId.
        /// </summary>
        public string DevNo
        {
            get
            {
                return this._devNo;
            }
            set
            {
                this._devNo = value;
            }
        }
    }
}
