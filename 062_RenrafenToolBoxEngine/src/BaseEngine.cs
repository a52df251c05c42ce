using System;
using System.Collections.Generic;
using System.Data;
using IfacesEnumsStructsClasses;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool.Engine.DataOperate;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 引擎：runs a flow of steps in a browser. The steps of a system, content type and data
    /// operate type are read from the main database (the engine tables the program keeps in step
    /// with the server); each step's page is opened in the browser and its operates are carried
    /// out one per tick of the operater's timer, in order, then its child steps, then the next
    /// step. The run ends with ExcFinish: a success when all steps are done (or Stop), a failure
    /// with the error otherwise.
    /// </summary>
    public abstract class BaseEngine
    {
        #region===常量===

        /// <summary>
        /// 操作类型：取值
        /// </summary>
        private const int OpeGetValue = 1;

        /// <summary>
        /// 操作类型：点击
        /// </summary>
        private const int OpeClick = 2;

        /// <summary>
        /// 操作类型：填写
        /// </summary>
        private const int OpeInput = 3;

        /// <summary>
        /// 操作类型：打开网址
        /// </summary>
        private const int OpeOpenUrl = 4;

        /// <summary>
        /// 等待页面的最长时间（秒）：long enough for the user to sign in on a step's page
        /// </summary>
        private const int PageWaitSeconds = 300;

        #endregion

        #region===字段===

        private BaseOperater operater;
        private MyWebBrowser wb;
        private bool disposeWbWhenFinish;
        private int shopId;
        private ContentTypeEnum contentType;
        private DataOpeType dataOpeType;
        private bool inExc;
        private bool autoExc;
        private DataSet gatherData = new DataSet();
        private string uploadKey;
        private Exception startError;

        private List<BaseStep> steps = new List<BaseStep>();
        private List<BaseStep> waitSteps = new List<BaseStep>();
        private Queue<BaseOperate> waitOpes = new Queue<BaseOperate>();
        private BaseStep curStep;
        private BaseOperate curOpe;
        private bool endAfterStep;

        private object pageLock = new object();
        private int pageCount;
        private string pageUrl;
        private bool waitPage;
        private int waitPageAfter;
        private BaseStep waitPageStep;
        private bool waitPageMatch;
        private string waitPageUrl;
        private DateTime waitPageStart;
        private int manualPageAfter;

        #endregion

        /// <summary>
        /// 初始化引擎：the program's data operate factory and its two operater factories
        /// (BaseOperaterFactory.UploaderFactory and GatherFactory). Data operates are registered
        /// on DataOperateFactory's table (SetDataOperate), so the factory itself is not kept.
        /// </summary>
        public static void Initial(DataOperateFactory dataOperateFactory, BaseOperaterFactory uploaderFactory, BaseOperaterFactory gatherFactory)
        {
            BaseOperaterFactory.UploaderFactory = uploaderFactory;
            BaseOperaterFactory.GatherFactory = gatherFactory;
        }

        protected BaseEngine(BaseOperater operater)
        {
            this.operater = operater;
            operater.Engine = this;
        }

        #region===事件===

        /// <summary>
        /// 执行完成
        /// </summary>
        public event ExcFinishEventHandler ExcFinish;

        /// <summary>
        /// 自动执行状态改变（manual operation, a resumed run, the end of a run）
        /// </summary>
        public event AutoExcChangedEventHandler AutoExcChanged;

        #endregion

        #region===属性===

        /// <summary>
        /// 执行所用的浏览器
        /// </summary>
        public MyWebBrowser WB
        {
            get { return wb; }
        }

        /// <summary>
        /// 店铺编号（0 for a run of a system）
        /// </summary>
        public int ShopId
        {
            get { return shopId; }
        }

        /// <summary>
        /// 是否正在执行
        /// </summary>
        public bool InExc
        {
            get { return inExc; }
        }

        /// <summary>
        /// 是否正在自动执行（false while the user operates the page by hand）
        /// </summary>
        public bool AutoExc
        {
            get { return autoExc; }
        }

        /// <summary>
        /// 采集到的数据：one table, a column per value gathered (in the order first gathered), a
        /// row per element found
        /// </summary>
        public DataSet GatherData
        {
            get { return gatherData; }
        }

        internal ContentTypeEnum ContentType
        {
            get { return contentType; }
        }

        internal BaseStep CurStep
        {
            get { return curStep; }
        }

        internal BaseOperate CurOpe
        {
            get { return curOpe; }
        }

        protected BaseOperater Operater
        {
            get { return operater; }
        }

        protected DataOpeType CurDataOpeType
        {
            get { return dataOpeType; }
        }

        #endregion

        #region===步骤===

        /// <summary>
        /// 步骤表
        /// </summary>
        protected abstract string StepTableName { get; }

        /// <summary>
        /// 操作表
        /// </summary>
        protected abstract string OperateTableName { get; }

        protected abstract BaseStep NewStep();

        protected abstract BaseOperate NewOperate();

        /// <summary>
        /// 获取顶层步骤：the first-level steps of this engine's system for the content type and
        /// data operate type, in order (none when not configured)
        /// </summary>
        public IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum contentType, DataOpeType dataOpeType)
        {
            List<BaseStep> topSteps = new List<BaseStep>();
            foreach (BaseStep step in LoadSteps(contentType, dataOpeType))
            {
                if (step.Parentid == 0)
                {
                    topSteps.Add(step);
                }
            }
            return topSteps;
        }

        /// <summary>
        /// All steps of the flow (ordered by parent, then index), each with its operates.
        /// </summary>
        private IList<BaseStep> LoadSteps(ContentTypeEnum contentType, DataOpeType dataOpeType)
        {
            List<BaseStep> list = new List<BaseStep>();
            if (dataOpeType == null)
            {
                return list;
            }
            DataTable stepTable = GetConfigTable(StepTableName, "sysid={0} and contenttype={1} and dataopetype={2} and ifnull(del,0)=0 order by parentid, indexnum, id",
                operater.SysId, (int)contentType, dataOpeType.Id);
            Dictionary<int, OperateContent> contents = new Dictionary<int, OperateContent>();
            foreach (DataRow row in stepTable.Rows)
            {
                BaseStep step = NewStep();
                step.Id = DataConvert.ToInt(row["id"]);
                step.Name = DataConvert.ToString(row["name"]);
                step.Parentid = DataConvert.ToInt(row["parentid"]);
                step.Indexnum = DataConvert.ToInt(row["indexnum"]);
                step.Url = DataConvert.ToString(row["url"]);
                step.Urlfullmatch = DataConvert.ToBoolean(row["urlfullmatch"]);
                step.Isend = stepTable.Columns.Contains("isend") && DataConvert.ToBoolean(row["isend"]);
                step.DataOpeType = dataOpeType;

                DataTable opeTable = GetConfigTable(OperateTableName, "stepid={0} and ifnull(del,0)=0 order by indexnum, id", step.Id);
                foreach (DataRow opeRow in opeTable.Rows)
                {
                    step.Operates.Add(ToOperate(opeRow, contents));
                }
                list.Add(step);
            }
            return list;
        }

        private BaseOperate ToOperate(DataRow row, Dictionary<int, OperateContent> contents)
        {
            BaseOperate ope = NewOperate();
            ope.Id = DataConvert.ToInt(row["id"]);
            ope.Name = DataConvert.ToString(row["name"]);
            ope.Indexnum = DataConvert.ToInt(row["indexnum"]);
            ope.Operatetype = DataConvert.ToInt(row["operatetype"]);
            ope.Cssselection = DataConvert.ToString(row["cssselection"]);
            ope.Property = DataConvert.ToString(row["property"]);
            ope.Prefix = DataConvert.ToString(row["prefix"]);
            ope.Suffix = DataConvert.ToString(row["suffix"]);
            ope.Pos = DataConvert.ToInt(row["pos"]);
            ope.Maxcount = DataConvert.ToInt(row["maxcount"]);
            ope.DefaultValue = row["defaultvalue"] == DBNull.Value ? null : DataConvert.ToString(row["defaultvalue"]);
            ope.Isfinishwhensuc = DataConvert.ToBoolean(row["isfinishwhensuc"]);
            ope.Isfinishwhenerr = DataConvert.ToBoolean(row["isfinishwhenerr"]);
            ope.Customerrinfo = DataConvert.ToString(row["customerrinfo"]);

            int contentId = DataConvert.ToInt(row["operatecontentid"]);
            if (contentId > 0)
            {
                OperateContent content;
                if (!contents.TryGetValue(contentId, out content))
                {
                    content = GetOperateContent(contentId);
                    contents[contentId] = content;
                }
                ope.Content = content;
            }
            return ope;
        }

        private static OperateContent GetOperateContent(int id)
        {
            DataTable table = GetConfigTable("sys_operateContent", "id={0}", id);
            if (table.Rows.Count <= 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            OperateContent content = new OperateContent();
            content.Id = id;
            content.Code = DataConvert.ToString(row["code"]);
            content.Name = DataConvert.ToString(row["name"]);
            content.Tablename = DataConvert.ToString(row["tablename"]);
            content.Fieldname = row["fieldname"] == DBNull.Value ? null : DataConvert.ToString(row["fieldname"]);
            content.Iskey = DataConvert.ToBoolean(row["iskey"]);
            content.Needspecialope = DataConvert.ToBoolean(row["needspecialope"]);
            content.Needspecialgather = DataConvert.ToBoolean(row["needspecialgather"]);
            return content;
        }

        /// <summary>
        /// The rows of an engine table of the main database; no rows when the database has no
        /// such table yet (nothing has been received from the server).
        /// </summary>
        internal static DataTable GetConfigTable(string tableName, string where, params object[] args)
        {
            Session session = new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            if (session.ExecuteScalarToInt("select count(*) from sqlite_master where type='table' and name={0} collate nocase", tableName) <= 0)
            {
                return new DataTable(tableName);
            }
            return session.GetDataTable("select * from " + tableName + " where " + where, args);
        }

        /// <summary>
        /// The name a value is gathered under: the operate's content code, else its name.
        /// </summary>
        internal static string GetValueName(BaseOperate ope)
        {
            if (ope.Content != null && !string.IsNullOrEmpty(ope.Content.Code))
            {
                return ope.Content.Code;
            }
            if (!string.IsNullOrEmpty(ope.Name))
            {
                return ope.Name;
            }
            return "ope" + ope.Id;
        }

        #endregion

        #region===执行===

        /// <summary>
        /// 开始执行：reads the flow, opens url (else the first step's address) in wb and starts
        /// the operater's timer on the calling thread. The outcome always comes through
        /// ExcFinish from a tick, also when the flow can't be started.
        /// </summary>
        protected void Start(MyWebBrowser wb, int shopId, ContentTypeEnum contentType, DataOpeType dataOpeType, string url, bool disposeWbWhenFinish)
        {
            if (this.wb != null)
            {
                this.wb.DocumentComplete -= new csExWB.DocumentCompleteEventHandler(wb_DocumentComplete);
            }
            this.wb = wb;
            this.shopId = shopId;
            this.contentType = contentType;
            this.dataOpeType = dataOpeType;
            this.disposeWbWhenFinish = disposeWbWhenFinish;
            this.gatherData = new DataSet();
            this.uploadKey = null;
            this.startError = null;
            this.steps.Clear();
            this.waitSteps.Clear();
            this.waitOpes.Clear();
            this.curStep = null;
            this.curOpe = null;
            this.endAfterStep = false;
            this.waitPage = false;
            this.inExc = true;
            SetAutoExc(true);

            try
            {
                if (dataOpeType == null)
                {
                    throw new SysEngineException(OpeTypeEnum.NONE, "未找到" + contentType + "的数据操作类型");
                }
                OnRunStart();
                steps.AddRange(LoadSteps(contentType, dataOpeType));
                waitSteps.AddRange(GetChildSteps(0));
                if (waitSteps.Count <= 0)
                {
                    throw new SysEngineException(dataOpeType.OpeType, "未配置" + contentType + "(" + dataOpeType.Code + ")的操作流程");
                }

                this.wb.DocumentComplete += new csExWB.DocumentCompleteEventHandler(wb_DocumentComplete);
                // The first step runs on the page opened here, whatever its address turns out
                // to be; with no address at all, on the page that is open.
                curStep = waitSteps[0];
                waitSteps.RemoveAt(0);
                string firstUrl = string.IsNullOrEmpty(url) ? curStep.Url : url;
                if (string.IsNullOrEmpty(firstUrl))
                {
                    BeginStep(curStep);
                }
                else
                {
                    Navigate(firstUrl, curStep, false);
                }
            }
            catch (Exception ex)
            {
                startError = ex;
            }
            operater.StartTimer();
        }

        /// <summary>
        /// 执行下一项工作（called by the operater's timer）
        /// </summary>
        internal void ExcNext()
        {
            if (!inExc)
            {
                return;
            }
            try
            {
                if (startError != null)
                {
                    Fail(startError);
                    return;
                }
                if (!autoExc)
                {
                    ResumeOnStepPage();
                    return;
                }
                if (waitPage)
                {
                    if (!PageArrived())
                    {
                        return;
                    }
                    waitPage = false;
                    if (waitPageStep != null)
                    {
                        BeginStep(waitPageStep);
                        waitPageStep = null;
                    }
                    return;
                }
                if (waitOpes.Count > 0)
                {
                    ExcOperate(waitOpes.Dequeue());
                    return;
                }
                NextStep();
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        private void BeginStep(BaseStep step)
        {
            curStep = step;
            curOpe = null;
            foreach (BaseOperate ope in step.Operates)
            {
                waitOpes.Enqueue(ope);
            }
        }

        /// <summary>
        /// The current step is done: its child steps come next, then the steps waiting.
        /// </summary>
        private void NextStep()
        {
            if (curStep != null)
            {
                OnStepEnd(curStep);
                waitSteps.InsertRange(0, GetChildSteps(curStep.Id));
                if (curStep.Isend || endAfterStep)
                {
                    waitSteps.Clear();
                }
            }
            if (waitSteps.Count <= 0)
            {
                RunEnd();
                return;
            }
            BaseStep step = waitSteps[0];
            waitSteps.RemoveAt(0);
            curStep = step;
            curOpe = null;
            if (!string.IsNullOrEmpty(step.Url) && !UrlMatches(step))
            {
                Navigate(step.Url, step, true);
                return;
            }
            BeginStep(step);
        }

        private List<BaseStep> GetChildSteps(int parentId)
        {
            List<BaseStep> children = new List<BaseStep>();
            foreach (BaseStep step in steps)
            {
                if (step.Parentid == parentId)
                {
                    children.Add(step);
                }
            }
            return children;
        }

        private void ExcOperate(BaseOperate ope)
        {
            curOpe = ope;
            bool found;
            if (ope.Content != null && IsSpecial(ope.Content))
            {
                found = ExcSpecialOperate(ope);
            }
            else
            {
                switch (ope.Operatetype)
                {
                    case OpeGetValue:
                        found = GetValue(ope);
                        break;
                    case OpeClick:
                        found = Click(ope);
                        break;
                    case OpeInput:
                        found = Input(ope);
                        break;
                    case OpeOpenUrl:
                        string url = DataConvert.ToString(GetInputValue(ope));
                        found = !string.IsNullOrEmpty(url);
                        if (found)
                        {
                            Navigate(url, null, false);
                        }
                        break;
                    default:
                        throw new SysEngineException(OpeType, "未知的操作类型" + ope.Operatetype + "(" + ope.Name + ")");
                }
            }

            if (!found && ope.Isfinishwhenerr)
            {
                throw new SysEngineException(OpeType, string.IsNullOrEmpty(ope.Customerrinfo)
                    ? "未找到" + ope.Name + "(" + ope.Cssselection + ")" : ope.Customerrinfo);
            }
            if (found && ope.Isfinishwhensuc)
            {
                waitOpes.Clear();
                endAfterStep = true;
            }
        }

        /// <summary>
        /// 取值：the value of each element found (from Pos, up to Maxcount), else the default
        /// value; false when no element was found.
        /// </summary>
        private bool GetValue(BaseOperate ope)
        {
            IList<MyHtmlElement> elements = FindElements(ope.Cssselection);
            int count = ope.Maxcount > 0 ? ope.Maxcount : 1;
            List<string> values = new List<string>();
            for (int i = ope.Pos; i < elements.Count && values.Count < count; i++)
            {
                values.Add(CutValue(ReadValue(elements[i], ope.Property), ope.Prefix, ope.Suffix));
            }
            bool found = values.Count > 0;
            if (!found && ope.DefaultValue != null)
            {
                values.Add(ope.DefaultValue);
            }
            SetGatherValues(ope, values);
            return found;
        }

        private bool Click(BaseOperate ope)
        {
            MyHtmlElement element = FindElement(ope);
            if (element == null)
            {
                return false;
            }
            element.Click();
            return true;
        }

        private bool Input(BaseOperate ope)
        {
            MyHtmlElement element = FindElement(ope);
            if (element == null)
            {
                return false;
            }
            string value = (ope.Prefix ?? string.Empty) + DataConvert.ToString(GetInputValue(ope)) + (ope.Suffix ?? string.Empty);
            if (element.DomElement is IHTMLInputElement)
            {
                ((IHTMLInputElement)element.DomElement).value = value;
            }
            else
            {
                element.InnerText = value;
            }
            return true;
        }

        /// <summary>
        /// The values go into the gathered data (row i gets the i-th value) and the first one into
        /// the step's temporary data.
        /// </summary>
        private void SetGatherValues(BaseOperate ope, IList<string> values)
        {
            string name = GetValueName(ope);
            if (gatherData.Tables.Count <= 0)
            {
                gatherData.Tables.Add(new DataTable(contentType.ToString()));
            }
            DataTable table = gatherData.Tables[0];
            if (!table.Columns.Contains(name))
            {
                table.Columns.Add(name, typeof(string));
            }
            for (int i = 0; i < values.Count; i++)
            {
                if (table.Rows.Count <= i)
                {
                    table.Rows.Add(table.NewRow());
                }
                table.Rows[i][name] = values[i];
            }
            if (curStep != null && values.Count > 0)
            {
                curStep.TmpData.SetValue(name, values[0]);
            }
        }

        #endregion

        #region===页面===

        /// <summary>
        /// Opens url and waits for its page; step (if any) begins on it. match: the page must be
        /// the step's (a sign-in page may come between), else any page that completes will do.
        /// </summary>
        private void Navigate(string url, BaseStep step, bool match)
        {
            lock (pageLock)
            {
                waitPageAfter = pageCount;
            }
            waitPage = true;
            waitPageStep = step;
            waitPageMatch = match;
            waitPageUrl = url;
            waitPageStart = DateTime.Now;
            wb.Navigate(url);
        }

        private void wb_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
            lock (pageLock)
            {
                pageCount++;
                pageUrl = e.url;
            }
        }

        /// <summary>
        /// Whether the page waited for has completed since the navigation. Fails when none comes
        /// in time.
        /// </summary>
        private bool PageArrived()
        {
            bool arrived;
            lock (pageLock)
            {
                arrived = pageCount > waitPageAfter;
            }
            if (arrived && waitPageMatch)
            {
                arrived = UrlMatches(waitPageStep);
            }
            if (!arrived && (DateTime.Now - waitPageStart).TotalSeconds > PageWaitSeconds)
            {
                throw new SysEngineException(OpeType, "等待页面超时：" + waitPageUrl);
            }
            return arrived;
        }

        /// <summary>
        /// Whether the page open is the step's: the same address (Urlfullmatch), else one that
        /// contains the step's address.
        /// </summary>
        private bool UrlMatches(BaseStep step)
        {
            string url;
            lock (pageLock)
            {
                url = pageUrl;
            }
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(step.Url))
            {
                return false;
            }
            if (step.Urlfullmatch)
            {
                return string.Equals(url.TrimEnd('/'), step.Url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
            }
            return url.IndexOf(step.Url, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 手工操作中：when the user has opened the page of the current step, of one of its child
        /// steps or of a step waiting, the run goes on from that step by itself (the steps before
        /// it are left to the user).
        /// </summary>
        private void ResumeOnStepPage()
        {
            lock (pageLock)
            {
                if (pageCount <= manualPageAfter)
                {
                    return;
                }
            }
            List<BaseStep> candidates = new List<BaseStep>();
            if (curStep != null)
            {
                candidates.Add(curStep);
                candidates.AddRange(GetChildSteps(curStep.Id));
            }
            candidates.AddRange(waitSteps);
            for (int i = 0; i < candidates.Count; i++)
            {
                BaseStep step = candidates[i];
                if (!string.IsNullOrEmpty(step.Url) && UrlMatches(step))
                {
                    // The current step again keeps the steps waiting; another one is followed by
                    // the candidates after it.
                    if (curStep == null || i > 0)
                    {
                        List<BaseStep> rest = candidates.GetRange(i + 1, candidates.Count - i - 1);
                        waitSteps.Clear();
                        waitSteps.AddRange(rest);
                    }
                    BeginStep(step);
                    SetAutoExc(true);
                    return;
                }
            }
        }

        #endregion

        #region===查找元素===

        private MyHtmlElement FindElement(BaseOperate ope)
        {
            IList<MyHtmlElement> elements = FindElements(ope.Cssselection);
            return ope.Pos < elements.Count ? elements[ope.Pos] : null;
        }

        /// <summary>
        /// The elements of the page that match the selector, in page order; the body for an
        /// empty selector.
        /// </summary>
        private IList<MyHtmlElement> FindElements(string css)
        {
            List<MyHtmlElement> found = new List<MyHtmlElement>();
            MyHtmlDocument doc = wb.MyDocument;
            if (doc == null)
            {
                return found;
            }
            if (string.IsNullOrEmpty(css) || css.Trim().Length == 0)
            {
                if (doc.Body != null)
                {
                    found.Add(doc.Body);
                }
                return found;
            }
            string[] parts = css.Replace(">", " ").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (MyHtmlElement element in doc.GetChildrenByTagNames(null, false, null))
            {
                if (Matches(element.DomElement, parts, parts.Length - 1))
                {
                    found.Add(element);
                }
            }
            return found;
        }

        /// <summary>
        /// Whether the element matches parts[index] and has ancestors matching the parts before.
        /// </summary>
        private static bool Matches(IHTMLElement element, string[] parts, int index)
        {
            if (!MatchesSimple(element, parts[index]))
            {
                return false;
            }
            if (index == 0)
            {
                return true;
            }
            for (IHTMLElement parent = element.parentElement; parent != null; parent = parent.parentElement)
            {
                if (Matches(parent, parts, index - 1))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// tag, #id, .class and [attr] / [attr=value] in any combination, e.g. input#name.big.
        /// </summary>
        private static bool MatchesSimple(IHTMLElement element, string selector)
        {
            int i = 0;
            int start = 0;
            while (i < selector.Length && selector[i] != '#' && selector[i] != '.' && selector[i] != '[')
            {
                i++;
            }
            string tag = selector.Substring(start, i);
            if (tag.Length > 0 && tag != "*" && !string.Equals(tag, element.tagName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            while (i < selector.Length)
            {
                char kind = selector[i];
                if (kind == '[')
                {
                    int end = selector.IndexOf(']', i);
                    if (end < 0)
                    {
                        end = selector.Length;
                    }
                    string attr = selector.Substring(i + 1, end - i - 1);
                    i = end + 1;
                    string attrValue = null;
                    int eq = attr.IndexOf('=');
                    if (eq >= 0)
                    {
                        attrValue = attr.Substring(eq + 1).Trim('"', '\'');
                        attr = attr.Substring(0, eq);
                    }
                    object value = element.getAttribute(attr, 0);
                    if (value == null || (attrValue != null && value.ToString() != attrValue))
                    {
                        return false;
                    }
                    continue;
                }
                start = ++i;
                while (i < selector.Length && selector[i] != '#' && selector[i] != '.' && selector[i] != '[')
                {
                    i++;
                }
                string name = selector.Substring(start, i - start);
                if (kind == '#' && element.id != name)
                {
                    return false;
                }
                if (kind == '.' && Array.IndexOf((element.className ?? string.Empty).Split(' '), name) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static string ReadValue(MyHtmlElement element, string property)
        {
            string name = (property ?? string.Empty).Trim().ToLower();
            switch (name)
            {
                case "":
                case "text":
                case "innertext":
                    return element.InnerText;
                case "html":
                case "innerhtml":
                    return element.InnerHtml;
                case "outerhtml":
                    return element.OuterHtml;
                case "value":
                    if (element.DomElement is IHTMLInputElement)
                    {
                        return ((IHTMLInputElement)element.DomElement).value;
                    }
                    return element.GetAttribute("value");
                default:
                    return element.GetAttribute(property.Trim());
            }
        }

        /// <summary>
        /// The part of the value after the prefix and before the suffix (each when present).
        /// </summary>
        private static string CutValue(string value, string prefix, string suffix)
        {
            if (value == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(prefix))
            {
                int index = value.IndexOf(prefix, StringComparison.Ordinal);
                if (index >= 0)
                {
                    value = value.Substring(index + prefix.Length);
                }
            }
            if (!string.IsNullOrEmpty(suffix))
            {
                int index = value.IndexOf(suffix, StringComparison.Ordinal);
                if (index >= 0)
                {
                    value = value.Substring(0, index);
                }
            }
            return value.Trim();
        }

        #endregion

        #region===各引擎的处理===

        /// <summary>
        /// Whether the content is done by the operater instead of the operate.
        /// </summary>
        protected abstract bool IsSpecial(OperateContent content);

        /// <summary>
        /// The operater's special handling of the operate; false when it did not succeed.
        /// </summary>
        protected abstract bool ExcSpecialOperate(BaseOperate ope);

        /// <summary>
        /// What a fill or open-address operate uses.
        /// </summary>
        protected abstract object GetInputValue(BaseOperate ope);

        /// <summary>
        /// The run begins (its failure fails the run).
        /// </summary>
        protected virtual void OnRunStart()
        {
        }

        /// <summary>
        /// A step's operates are all done.
        /// </summary>
        protected virtual void OnStepEnd(BaseStep step)
        {
        }

        /// <summary>
        /// The run ends (before ExcFinish): isSuc, and the failure's text.
        /// </summary>
        protected virtual void OnRunEnd(bool isSuc, string failRs)
        {
        }

        #endregion

        #region===结束===

        /// <summary>
        /// 停止执行：ends the run as a success with EngineResultType.Scuccess
        /// </summary>
        public void Stop()
        {
            if (!inExc)
            {
                return;
            }
            if (wb != null)
            {
                wb.Stop();
            }
            Finish(true, EngineResultType.Scuccess, null);
        }

        /// <summary>
        /// 转为手工操作：the engine stops operating the page and waits until the user has opened
        /// the page of the current step or a later one, then goes on by itself
        /// </summary>
        public void TranToManualOperate()
        {
            if (!inExc || !autoExc)
            {
                return;
            }
            waitOpes.Clear();
            waitPage = false;
            lock (pageLock)
            {
                manualPageAfter = pageCount;
            }
            SetAutoExc(false);
        }

        internal void SetUploadKey(string key)
        {
            uploadKey = key;
        }

        /// <summary>
        /// All steps done: a success, with the uploader's key or else the first value gathered.
        /// </summary>
        private void RunEnd()
        {
            OnRunEnd(true, null);
            if (!inExc)
            {
                return;
            }
            string excRs = uploadKey;
            if (excRs == null && gatherData.Tables.Count > 0 && gatherData.Tables[0].Rows.Count > 0 && gatherData.Tables[0].Columns.Count > 0)
            {
                object value = gatherData.Tables[0].Rows[0][0];
                excRs = value == DBNull.Value ? null : value.ToString();
            }
            Finish(true, excRs, null);
        }

        internal void Fail(Exception ex)
        {
            if (!inExc)
            {
                Log.WriteLog(ex);
                return;
            }
            try
            {
                OnRunEnd(false, ex.Message);
            }
            catch (Exception endEx)
            {
                Log.WriteLog(endEx);
            }
            Finish(false, ex.Message, ex);
        }

        private void Finish(bool isSuc, string excRs, Exception ex)
        {
            if (!inExc)
            {
                return;
            }
            operater.StopTimer();
            inExc = false;
            waitPage = false;
            waitOpes.Clear();
            waitSteps.Clear();
            if (wb != null)
            {
                wb.DocumentComplete -= new csExWB.DocumentCompleteEventHandler(wb_DocumentComplete);
                if (disposeWbWhenFinish)
                {
                    WebBrowserDisposer.AddWebBrowserNeedDispose(wb);
                }
            }
            SetAutoExc(false);
            if (ExcFinish != null)
            {
                ExcFinish(this, new ExcFinishEventArgs(isSuc, excRs, ex));
            }
        }

        private void SetAutoExc(bool value)
        {
            bool last = autoExc;
            autoExc = value;
            if (last != value && AutoExcChanged != null)
            {
                AutoExcChanged(this, last, value);
            }
        }

        private OpeTypeEnum OpeType
        {
            get { return dataOpeType == null ? OpeTypeEnum.NONE : dataOpeType.OpeType; }
        }

        #endregion
    }
}
