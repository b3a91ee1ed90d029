/*
 * Loads, saves and draws one measurement record: file and project settings plus a list of sampled
 * waves. Loading reads either the raw XML format (root pit) or, when a sibling .ANTR file exists,
 * the program's own XML format (root ANT). The raw path also builds a point-by-point averaged wave
 * and puts it first in the list. SaveData writes the whole in-memory state back as .ANTR, with
 * wave samples stored as Base64 of 4-byte floats. The drawing methods share one list of plotted
 * points: exportWave fills it, and the axis and schematic drawers then read marker x positions
 * from it, so the wave must be drawn first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IxteRel
{
    /// <summary>
    /// [Serializable] allows runtime serialization of an instance with its lists and dictionary,
    /// which also needs every field type to be serializable. An instance is either filled from a
    /// file by the two-argument constructor, or left empty by the parameterless one and filled
    /// through the properties.
    /// </summary>
    [Serializable]
    public class CAntxData
    {
        /// <summary>
        /// 文件名
        /// </summary>
        private string _fileName;
        /// <summary>
        /// 文件类型
        /// </summary>
        private EFileType _fileType;
        /// <summary>
        /// 当前波形索引
        /// </summary>
        private int _curWaveIndex;
        /// <summary>
        /// 文件信息
        /// </summary>
        private CAntFileInfo _fileInf = new CAntFileInfo();
        /// <summary>
        /// 工程信息
        /// </summary>
        private CAntProjInfo _projInf = new CAntProjInfo();
        /// <summary>
        /// 波形数组
        /// </summary>
        private List<CAntWaveData> _waveList = new List<CAntWaveData>();
        /// <summary>
        /// Name-to-text map built by GetProperties from the public fields of FileInf, ProjInf and
        /// the current wave. It is a public field and is also exposed through Properties. Both
        /// refer to the same dictionary, which GetProperties replaces with a new one on each call.
        /// </summary>
        public Dictionary<string, string> _properties = new Dictionary<string, string>();
        #region 属性
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// 文件类型
        /// </summary>
        public EFileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }
        /// <summary>
        /// 当前波形索引
        /// </summary>
        public int CurWaveIndex
        {
            // No range check is made here; GetCurWaveData indexes WaveList with this value
            // directly, so an out-of-range value only fails when the current wave is next
            // requested.
            get { return _curWaveIndex; }
            set { _curWaveIndex = value; }
        }
        /// <summary>
        /// 文件信息
        /// </summary>
        public CAntFileInfo FileInf
        {
            get { return _fileInf; }
            set { _fileInf = value; }
        }
        /// <summary>
        /// 工程信息
        /// </summary>
        public CAntProjInfo ProjInf
        {
            get { return _projInf; }
            set { _projInf = value; }
        }
        /// <summary>
        /// 波形数组
        /// </summary>
        public List<CAntWaveData> WaveList
        {
            // After an ANTX load, entry 0 is the averaged wave and the measured waves follow with
            // Index 1, 2 and so on. After an ANTR load the list is in whatever order was saved.
            get { return _waveList; }
            set { _waveList = value; }
        }
        public Dictionary<string, string> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Stores the path and loads the file at once. A type of 1 forces the raw ANTX reader; any
        /// other value lets initData prefer an existing .ANTR file with the same base name. Read
        /// and parse errors propagate to the caller.
        /// </summary>
        public CAntxData(string fileName, int type = 0)
        {
            _fileName = fileName;
            initData(fileName, type);
        }
        /// <summary>
        /// Leaves every field at its initializer: empty wave list, empty dictionary, new info
        /// objects, and a null FileName, which must be set before SaveData is called.
        /// </summary>
        public CAntxData()
        {

        }
        #endregion
        /// <summary>
        /// 读取数据文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        private void initData(string fileName, int type)
        {
            // The extension text is swapped for .ANTR by string replacement to find the saved
            // file, so p1.antx looks for p1.ANTR.
            string ext = Path.GetExtension(fileName);
            // A type of 1 skips the .ANTR lookup, so the raw file is read even when a saved .ANTR
            // file exists beside it.
            if (type == 1)
            {
                _fileType = EFileType.ANTX;
                //读取antx文件内容
                initAntxData(fileName);
                return;
            }
            // Otherwise a saved .ANTR file wins over the raw file, so the state written by
            // SaveData is what gets reopened; the raw file is read only when no .ANTR file exists.
            if (File.Exists(fileName.Replace(ext, ".ANTR")))
            {
                _fileType = EFileType.ANTR;
                initAntrData(fileName.Replace(ext, ".ANTR"));
            }
            else
            {
                _fileType = EFileType.ANTX;
                //读取antx文件内容
                initAntxData(fileName);
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns>bool</returns>
        public bool SaveData()
        {
            // The output always goes to the .ANTR sibling of FileName and never back into the raw
            // file, which stays as it was. Every path that returns reports true; a write failure
            // surfaces as an exception instead.
            string ext = Path.GetExtension(_fileName);
            //写logx文件内容
            writeAntrFile(_fileName.Replace(ext, ".ANTR"));
            return true;
        }
        #region 读取antx数据及处理
        private void initAntxData(string fileName)
        {
            try
            {
                // The raw format has a root element pit with fileInfo, prjCfg and waves sections.
                // Project info must be read before the waves, because readAntxWaves copies
                // lengths, speeds and flags from _projInf into every wave. A missing section
                // leaves a null node and the reader receiving it throws; the catch below passes
                // the exception on.
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(fileName);
                XmlNode root = xmldoc.SelectSingleNode("pit");

                XmlNode fileInfoNode = root.SelectSingleNode("fileInfo");
                readAntxFileInfo(ref _fileInf, fileInfoNode);

                XmlNode projInfoNode = root.SelectSingleNode("prjCfg");
                readAntxProjInfo(ref _projInf, projInfoNode);
                XmlNode wavesNode = root.SelectSingleNode("waves");
                readAntxWaves(ref _waveList, wavesNode);
                // The average is computed from the waves just read and inserted as entry 0, so
                // measured waves sit at entries 1..n, matching the Index values 1..n they were
                // given. With no waves, CalAvgWaveData returns null and that null becomes entry 0.
                _waveList.Insert(0, CalAvgWaveData());
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Missing elements give empty strings. The three version fields are hexadecimal text
        /// turned into decimal text, so 1A becomes 26. Text that is not valid hexadecimal makes
        /// Convert.ToInt32 throw FormatException, which aborts the whole load.
        /// </summary>
        private void readAntxFileInfo(ref CAntFileInfo fileInfo, XmlNode fileInfoNode)
        {
            XmlElement xe = null;
            //ANT
            xe = (XmlElement)fileInfoNode.SelectSingleNode("fileType");
            fileInfo.FileType = xe == null ? "" : xe.InnerText;
            //文件版本号
            xe = (XmlElement)fileInfoNode.SelectSingleNode("fileVer");
            fileInfo.FileVer = xe == null || xe.InnerText == "" ? "" : Convert.ToInt32(xe.InnerText, 16).ToString();
            //软件名
            xe = (XmlElement)fileInfoNode.SelectSingleNode("softName");
            fileInfo.SoftName = xe == null ? "" : xe.InnerText;
            //软件版本
            xe = (XmlElement)fileInfoNode.SelectSingleNode("softVersion");
            fileInfo.SoftVersion = xe == null || xe.InnerText == "" ? "" : Convert.ToInt32(xe.InnerText, 16).ToString();
            //FPGA版本
            xe = (XmlElement)fileInfoNode.SelectSingleNode("fpgaVersion");
            fileInfo.FpgaVersion = xe == null || xe.InnerText == "" ? "" : Convert.ToInt32(xe.InnerText, 16).ToString();
        }
        /// <summary>
        /// Every value falls back to 0 or an empty string when its element is missing or does not
        /// parse. Numbers are parsed with the current culture's format.
        /// </summary>
        private void readAntxProjInfo(ref CAntProjInfo basicInfo, XmlNode basicInfoNode)
        {
            int n = 0;
            float fl = 0;

            XmlElement xe = null;
            xe = (XmlElement)basicInfoNode.SelectSingleNode("prjName");
            basicInfo.ProjName = xe == null ? "" : xe.InnerText;
            xe = (XmlElement)basicInfoNode.SelectSingleNode("pileNo");
            basicInfo.AnchorNo = xe == null ? "" : xe.InnerText;
            //桩长（单位：毫米）
            xe = (XmlElement)basicInfoNode.SelectSingleNode("pileLen");
            // The raw file holds the three lengths in millimetres and dividing by 1000 gives
            // metres, so 12500 becomes 12.5. The ANTR format stores metres, so its reader does not
            // divide.
            basicInfo.PreAnchorLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl / 1000;
            //外露长（单位：毫米）
            xe = (XmlElement)basicInfoNode.SelectSingleNode("exposedLen");
            basicInfo.PreExposedLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl / 1000;
            //自由段长度（单位：毫米）
            xe = (XmlElement)basicInfoNode.SelectSingleNode("freedomLen");
            basicInfo.PreFreeLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl / 1000;
            //孔径
            xe = (XmlElement)basicInfoNode.SelectSingleNode("diam");
            basicInfo.AnchorDiameter = xe == null ? "" : xe.InnerText;
            //孔径
            xe = (XmlElement)basicInfoNode.SelectSingleNode("aperture");
            basicInfo.Aperture = xe == null ? "" : xe.InnerText;
            //桩类型,0-预制桩,1-灌注桩
            xe = (XmlElement)basicInfoNode.SelectSingleNode("pileType");
            basicInfo.AnchorType = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //注浆材料
            xe = (XmlElement)basicInfoNode.SelectSingleNode("groutingMaterial");
            basicInfo.GroutingMaterial = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //混凝土标号,0-C20,1-C25,2-C30,3-C35,4-C40,5-C45,6-C50
            xe = (XmlElement)basicInfoNode.SelectSingleNode("groutingLabel");
            basicInfo.GroutingLabel = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //灌注时间
            xe = (XmlElement)basicInfoNode.SelectSingleNode("groutingTime");
            basicInfo.GroutingTime = xe == null ? "" : xe.InnerText;
            //声测波平均速度
            xe = (XmlElement)basicInfoNode.SelectSingleNode("rodSpeed");
            // Speeds, interval, delay and sensor argument are taken as they are, without unit
            // conversion; only the three lengths above are scaled.
            basicInfo.RodSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩内波平均速度
            xe = (XmlElement)basicInfoNode.SelectSingleNode("boltSpeed");
            basicInfo.BoltSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;

            //高通滤波器
            xe = (XmlElement)basicInfoNode.SelectSingleNode("highPass");
            basicInfo.HighPass = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //低通滤波器
            xe = (XmlElement)basicInfoNode.SelectSingleNode("lowPass");
            basicInfo.LowPass = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //是否积分,0-否,1-是
            xe = (XmlElement)basicInfoNode.SelectSingleNode("integrate");
            basicInfo.Integrate = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //传感器类型,0-外置型,1-内置型
            xe = (XmlElement)basicInfoNode.SelectSingleNode("sensorType");
            basicInfo.SensorType = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展倍数
            xe = (XmlElement)basicInfoNode.SelectSingleNode("expNum");
            basicInfo.ExpNum = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //采样间隔设置
            xe = (XmlElement)basicInfoNode.SelectSingleNode("sampleInterval");
            basicInfo.SampleInterval = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //延时时间
            xe = (XmlElement)basicInfoNode.SelectSingleNode("delayTime");
            basicInfo.DelayTime = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //锚桩位置
            xe = (XmlElement)basicInfoNode.SelectSingleNode("boltPosition");
            basicInfo.AnchorStation = xe == null ? "" : xe.InnerText;
            //传感器灵敏度
            xe = (XmlElement)basicInfoNode.SelectSingleNode("sensorArg");
            basicInfo.SensorArg = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //采样点数
            xe = (XmlElement)basicInfoNode.SelectSingleNode("sampleLength");
            basicInfo.SamplePointCount = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //采样方式,0-走采样,1-等增量
            xe = (XmlElement)basicInfoNode.SelectSingleNode("sampleMode");
            basicInfo.SampleMode = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //测试时间
            xe = (XmlElement)basicInfoNode.SelectSingleNode("testTime");
            basicInfo.TestTime = xe == null ? "" : xe.InnerText;
            // BuildTime is set only when TestTime parses as a date; it becomes the moment 31 days
            // before the test time, formatted with the current culture. Otherwise BuildTime keeps
            // its previous value.
            DateTime tempDateTime = new DateTime();
            if (DateTime.TryParse(basicInfo.TestTime, out tempDateTime))
            {
                basicInfo.BuildTime = Convert.ToDateTime(basicInfo.TestTime).AddDays(-31).ToString();
            }
            //触发级别
            xe = (XmlElement)basicInfoNode.SelectSingleNode("triggerLevel");
            basicInfo.TriggerLevel = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //采集波个数
            xe = (XmlElement)basicInfoNode.SelectSingleNode("preSampleCnt");
            basicInfo.SampleCount = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
        }
        /// <summary>
        /// Every child element of waves becomes one wave, in document order, with Index i + 1 so
        /// that 0 stays free for the average. Values the raw file keeps only at project level
        /// (integration flag, lengths, rod speed, grouting material, type) are copied into each
        /// wave, and AnchorLength starts equal to the preset length. The two Cal calls run after
        /// these copies, so they see the project-level values.
        /// </summary>
        private void readAntxWaves(ref List<CAntWaveData> wavesData, XmlNode wavesNode)
        {
            int count = wavesNode.ChildNodes.Count;
            for (int i = 0; i < count; i++)
            {
                CAntWaveData tempData = new CAntWaveData();
                readAntxSingleWave(ref tempData, wavesNode.ChildNodes[i]);
                tempData.Index = i + 1;
                tempData.IntegralOrNot = _projInf.Integrate;
                tempData.PreAnchorLength = _projInf.PreAnchorLength;
                tempData.AnchorLength = _projInf.PreAnchorLength;
                tempData.RodSpeed = _projInf.RodSpeed;
                tempData.ExposedLength = _projInf.PreExposedLength;
                tempData.FreeLength = _projInf.PreFreeLength;
                tempData.GroutingMaterial = _projInf.GroutingMaterial;
                tempData.AnchorType = _projInf.AnchorType;
                tempData.CalTopAndBtmAndEpdPos(1);
                tempData.CalAnchorSpeedAndLength(tempData.AnchorSpeed, false, false);
                tempData.AnchorTopPos = tempData.AnchorTopPos;
                wavesData.Add(tempData);
            }
        }
        /// <summary>
        /// Reads marker positions, speed, expansion settings, sensor argument and sample interval,
        /// then decodes the samples. Unlike the other elements, data is required: when it is
        /// missing, xe is null and reading its InnerText throws.
        /// </summary>
        private void readAntxSingleWave(ref CAntWaveData wave, XmlNode chanelNode)
        {
            int n = 0;
            float fl = 0;

            XmlElement xe = null;
            //桩顶
            xe = (XmlElement)chanelNode.SelectSingleNode("pileTopPos");
            // Marker positions are sample indices into the wave's data lists; the drawing code
            // later uses them as indices into the plotted points.
            wave.AnchorTopPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //桩底
            xe = (XmlElement)chanelNode.SelectSingleNode("pileBottomPos");
            wave.AnchorBtmPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //缺陷位置
            xe = (XmlElement)chanelNode.SelectSingleNode("defectPos");
            //测试时间
            xe = (XmlElement)chanelNode.SelectSingleNode("testTime");
            wave.TestTime = xe == null ? "" : xe.InnerText;
            //桩内波平均速度
            xe = (XmlElement)chanelNode.SelectSingleNode("speed");
            wave.AnchorSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //扩展倍数
            xe = (XmlElement)chanelNode.SelectSingleNode("expNum");
            wave.ExpMultiple = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展起始点
            xe = (XmlElement)chanelNode.SelectSingleNode("expStartPos");
            wave.ExpStartPoint = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //传感器灵敏度
            xe = (XmlElement)chanelNode.SelectSingleNode("sensorArg");
            wave.SensorArg = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //采样间隔(单位：us)
            xe = (XmlElement)chanelNode.SelectSingleNode("interval");
            wave.Interval = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //波形数据
            xe = (XmlElement)chanelNode.SelectSingleNode("data");
            // data is Base64 of consecutive 4-byte floats in the machine's byte order, as
            // BitConverter reads them. A trailing group shorter than 4 bytes makes ToSingle throw.
            byte[] buffer = Convert.FromBase64String(xe.InnerText);
            for (int i = 0; i < buffer.Length; i += 4)
            {
                // x is the sample time: the interval times the sample number (i / 4 is integer
                // division), divided by 1000. With an interval of 10, the fourth sample (i = 12)
                // gets 10 * 3 / 1000 = 0.03; with the interval in microseconds as the comment
                // above says, x is in milliseconds.
                float x = wave.Interval * (i / 4) / 1000;
                float tmp = BitConverter.ToSingle(buffer, i);
                // Cur and Bak lists receive the same values: Bak keeps the loaded samples, while
                // Cur is the copy that changeToDrawPoints plots.
                wave.CurDataX.Add(x);
                wave.CurDataY.Add(tmp);
                wave.BakDataX.Add(x);
                wave.BakDataY.Add(tmp);
            }
            // BakMaxY becomes the largest absolute sample, the larger of the maximum and the
            // magnitude of the minimum; samples from -0.8 to 0.5 give 0.8. changeToDrawPoints uses
            // it for a symmetric vertical range. An empty data element makes Min throw
            // InvalidOperationException.
            float min = Math.Abs(wave.BakDataY.Min());
            wave.BakMaxY = wave.BakDataY.Max();
            wave.BakMaxY = wave.BakMaxY < min ? min : wave.BakMaxY;
        }
        #endregion
        #region 读取logx数据及处理
        /// <summary>
        /// 读取XML
        /// </summary>
        /// <param name="fileName">文件名</param>
        private void initAntrData(string fileName)
        {
            // The saved format has root ANT with CurWaveIndex, FileInfo, ProjInfo and Waves.
            // CurWaveIndex must exist, and empty text gives 0. Project info is read before the
            // waves because readAntrSingleWave falls back to _projInf.RodSpeed. No average is
            // computed here; the saved list is taken as it is, with any averaged wave it holds.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(fileName);
            XmlNode root = xmldoc.SelectSingleNode("ANT");

            XmlNode curWaveIndex = root.SelectSingleNode("CurWaveIndex");
            _curWaveIndex = curWaveIndex.InnerText != "" ? Convert.ToInt32(curWaveIndex.InnerText) : 0;
            XmlNode fileInfoNode = root.SelectSingleNode("FileInfo");
            readAntrFileInfo(this.FileInf, fileInfoNode);
            XmlNode projInfoNode = root.SelectSingleNode("ProjInfo");
            readAntrProjInfo(this.ProjInf, projInfoNode);
            XmlNode wavesNode = root.SelectSingleNode("Waves");
            readAntrWaves(this.WaveList, wavesNode);
        }
        /// <summary>
        /// Unlike the raw reader, the version fields are copied as text with no hexadecimal
        /// conversion, since writeAntrFileInfo saves the decimal text produced by an earlier raw
        /// load.
        /// </summary>
        private void readAntrFileInfo(CAntFileInfo fileInfo, XmlNode fileInfoNode)
        {
            XmlElement xe = null;
            //文件类型
            xe = (XmlElement)fileInfoNode.SelectSingleNode("FileType");
            fileInfo.FileType = xe == null ? "" : xe.InnerText;
            //文件版本号
            xe = (XmlElement)fileInfoNode.SelectSingleNode("FileVer");
            fileInfo.FileVer = xe == null ? "" : xe.InnerText;
            //软件名
            xe = (XmlElement)fileInfoNode.SelectSingleNode("SoftName");
            fileInfo.SoftName = xe == null ? "" : xe.InnerText;
            //软件版本
            xe = (XmlElement)fileInfoNode.SelectSingleNode("SoftVersion");
            fileInfo.SoftVersion = xe == null ? "" : xe.InnerText;
            //FPGA版本
            xe = (XmlElement)fileInfoNode.SelectSingleNode("FpgaVersion");
            fileInfo.FpgaVersion = xe == null ? "" : xe.InnerText;
        }
        /// <summary>
        /// Reads the same settings as the raw reader plus report fields such as test standard, test
        /// unit, tester, build unit and build time. Lengths are already metres. Element names must
        /// match those written by writeAntrProjInfo; ExposedLength is read into PreExposedLength.
        /// </summary>
        private void readAntrProjInfo(CAntProjInfo projInfo, XmlNode projInfoNode)
        {
            int n = 0;
            float fl = 0;

            XmlElement xe = null;
            //工程名称
            xe = (XmlElement)projInfoNode.SelectSingleNode("ProjName");
            projInfo.ProjName = xe == null ? "" : xe.InnerText;
            //桩号
            xe = (XmlElement)projInfoNode.SelectSingleNode("AnchorNo");
            projInfo.AnchorNo = xe == null ? "" : xe.InnerText;
            //锚桩位置（EG：1号桥墩2-1号锚桩3米）
            xe = (XmlElement)projInfoNode.SelectSingleNode("AnchorStation");
            projInfo.AnchorStation = xe == null ? "" : xe.InnerText;
            //桩长（测试前设置，单位：米）
            xe = (XmlElement)projInfoNode.SelectSingleNode("PreAnchorLength");
            projInfo.PreAnchorLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩长测速时使用的外露长（单位：米）
            xe = (XmlElement)projInfoNode.SelectSingleNode("ExposedLength");
            projInfo.PreExposedLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩长测速的自由段长度（单位：米）
            xe = (XmlElement)projInfoNode.SelectSingleNode("PreFreeLength");
            projInfo.PreFreeLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //孔径
            xe = (XmlElement)projInfoNode.SelectSingleNode("AnchorDiameter");
            projInfo.AnchorDiameter = xe == null ? "" : xe.InnerText;
            //孔径
            xe = (XmlElement)projInfoNode.SelectSingleNode("Aperture");
            projInfo.Aperture = xe == null ? "" : xe.InnerText;
            //声测波平均速度
            xe = (XmlElement)projInfoNode.SelectSingleNode("RodSpeed");
            projInfo.RodSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩内波平均速度
            xe = (XmlElement)projInfoNode.SelectSingleNode("BoltSpeed");
            projInfo.BoltSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩类型,0-预制桩,1-灌注桩
            xe = (XmlElement)projInfoNode.SelectSingleNode("AnchorType");
            projInfo.AnchorType = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //注浆材料
            xe = (XmlElement)projInfoNode.SelectSingleNode("GroutingMaterial");
            projInfo.GroutingMaterial = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //混凝土标号,0-C20,1-C25,2-C30,3-C35,4-C40,5-C45,6-C50
            xe = (XmlElement)projInfoNode.SelectSingleNode("GroutingLabel");
            projInfo.GroutingLabel = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //灌注时间
            xe = (XmlElement)projInfoNode.SelectSingleNode("GroutingTime");
            projInfo.GroutingTime = xe == null ? "" : xe.InnerText;
            //采样间隔设置
            xe = (XmlElement)projInfoNode.SelectSingleNode("SampleInterval");
            projInfo.SampleInterval = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //采样点数
            xe = (XmlElement)projInfoNode.SelectSingleNode("SamplePointCount");
            projInfo.SamplePointCount = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //采样方式,0-走采样,1-等增量
            xe = (XmlElement)projInfoNode.SelectSingleNode("SampleMode");
            projInfo.SampleMode = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //采集波个数
            xe = (XmlElement)projInfoNode.SelectSingleNode("SampleCount");
            projInfo.SampleCount = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //是否积分,0-否,1-是
            xe = (XmlElement)projInfoNode.SelectSingleNode("Integrate");
            projInfo.Integrate = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //传感器类型,0-外置型,1-内置型
            xe = (XmlElement)projInfoNode.SelectSingleNode("SensorType");
            projInfo.SensorType = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展倍数
            xe = (XmlElement)projInfoNode.SelectSingleNode("ExpNum");
            projInfo.ExpNum = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //传感器灵敏度
            xe = (XmlElement)projInfoNode.SelectSingleNode("SensorArg");
            projInfo.SensorArg = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //高通滤波器
            xe = (XmlElement)projInfoNode.SelectSingleNode("HighPass");
            projInfo.HighPass = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //低通滤波器
            xe = (XmlElement)projInfoNode.SelectSingleNode("LowPass");
            projInfo.LowPass = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //延时时间
            xe = (XmlElement)projInfoNode.SelectSingleNode("DelayTime");
            projInfo.DelayTime = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //触发级别
            xe = (XmlElement)projInfoNode.SelectSingleNode("TriggerLevel");
            projInfo.TriggerLevel = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //检测规范
            xe = (XmlElement)projInfoNode.SelectSingleNode("TestNormal");
            projInfo.TestNormal = xe == null ? "" : xe.InnerText;
            //检测单位
            xe = (XmlElement)projInfoNode.SelectSingleNode("TestUnit");
            projInfo.TestUnit = xe == null ? "" : xe.InnerText;
            //测试时间
            xe = (XmlElement)projInfoNode.SelectSingleNode("TestTime");
            projInfo.TestTime = xe == null ? "" : xe.InnerText;
            //测试人
            xe = (XmlElement)projInfoNode.SelectSingleNode("Tester");
            projInfo.Tester = xe == null ? "" : xe.InnerText;
            //建设单位
            xe = (XmlElement)projInfoNode.SelectSingleNode("BuildUnit");
            projInfo.BuildUnit = xe == null ? "" : xe.InnerText;
            //建设时间
            xe = (XmlElement)projInfoNode.SelectSingleNode("BuildTime");
            projInfo.BuildTime = xe == null ? "" : xe.InnerText;
        }
        /// <summary>
        /// Each child of Waves becomes one wave in file order; Index is taken from the file, not
        /// from the position.
        /// </summary>
        private void readAntrWaves(List<CAntWaveData> chanelsData, XmlNode chanelsNode)
        {
            int count = chanelsNode.ChildNodes.Count;
            for (int i = 0; i < count; i++)
            {
                CAntWaveData tempData = new CAntWaveData();
                readAntrSingleWave(tempData, chanelsNode.ChildNodes[i]);
                chanelsData.Add(tempData);
            }
        }
        /// <summary>
        /// Elements are looked up by name, so their order in the file does not matter and a missing
        /// one falls back to a default. SelectSingleNode with a bare name matches only direct
        /// children of the wave element, so the IntegrityDetail items inside IntegrityDetailList do
        /// not collide with the wave's own IntegrityDetail element.
        /// </summary>
        private void readAntrSingleWave(CAntWaveData wave, XmlNode waveNode)
        {
            int n = 0;
            float fl = 0;

            XmlElement xe = null;
            //桩顶位置
            xe = (XmlElement)waveNode.SelectSingleNode("AnchorTopPos");
            wave.AnchorTopPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //桩底位置
            xe = (XmlElement)waveNode.SelectSingleNode("AnchorBtmPos");
            wave.AnchorBtmPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展位置
            xe = (XmlElement)waveNode.SelectSingleNode("AnchorEpdPos");
            wave.AnchorEpdPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            xe = (XmlElement)waveNode.SelectSingleNode("AnchorFreePos");
            // A missing or unparsable AnchorFreePos falls back to AnchorEpdPos, which is why the
            // expansion position is read first.
            wave.AnchorFreePos = xe == null || !int.TryParse(xe.InnerText, out n) ? wave.AnchorEpdPos : n;
            //缺陷列表
            xe = (XmlElement)waveNode.SelectSingleNode("DefectList");
            // A DefectList element with no children has empty text and adds no defects; each child
            // otherwise becomes one defect, appended to the wave's list.
            if (xe.InnerText != "")
            {
                int count = xe.ChildNodes.Count;
                for (int i = 0; i < count; i++)
                {
                    CAntDefect tempData = new CAntDefect();
                    readDefect(tempData, xe.ChildNodes[i]);
                    wave.DefectList.Add(tempData);
                }
            }
            xe = (XmlElement)waveNode.SelectSingleNode("IntegrityDetailList");
            // IntegrityDetailList is optional, unlike DefectList; each child contributes one type
            // value through addInterityDetail.
            if (xe != null && xe.InnerText != "")
            {
                int count = xe.ChildNodes.Count;
                for (int i = 0; i < count; i++)
                {
                    EPropertiesType tempData = EPropertiesType.None;
                    readIntegrityDetail(out tempData, xe.ChildNodes[i]);
                    wave.addInterityDetail(tempData);
                }
            }
            //测试日期
            xe = (XmlElement)waveNode.SelectSingleNode("TestTime");
            wave.TestTime = xe == null ? "" : xe.InnerText;
            //桩内波速度（等同声测波平均速度）
            xe = (XmlElement)waveNode.SelectSingleNode("AnchorSpeed");
            wave.AnchorSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //声测波平均速度
            xe = (XmlElement)waveNode.SelectSingleNode("RodSpeed");
            // A missing RodSpeed takes the project-level rod speed loaded just before the waves,
            // instead of 0 as for the other numbers.
            wave.RodSpeed = xe == null || !float.TryParse(xe.InnerText, out fl) ? _projInf.RodSpeed : fl;
            //预设桩长
            xe = (XmlElement)waveNode.SelectSingleNode("PreAnchorLength");
            wave.PreAnchorLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩长
            xe = (XmlElement)waveNode.SelectSingleNode("AnchorLength");
            wave.AnchorLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //外露长
            xe = (XmlElement)waveNode.SelectSingleNode("ExposedLength");
            wave.ExposedLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //自由段长度
            xe = (XmlElement)waveNode.SelectSingleNode("FreeLength");
            wave.FreeLength = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //采样间隔(单位：us)
            xe = (XmlElement)waveNode.SelectSingleNode("Interval");
            wave.Interval = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //传感器灵敏度
            xe = (XmlElement)waveNode.SelectSingleNode("SensorArg");
            wave.SensorArg = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //Beta值，岩土密实度基准
            xe = (XmlElement)waveNode.SelectSingleNode("Beta");
            wave.Beta = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //桩身完整性能量计算起始位置
            xe = (XmlElement)waveNode.SelectSingleNode("Eneray0StartPos");
            wave.Eneray0StartPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //桩身完整性能量计算截止位置
            xe = (XmlElement)waveNode.SelectSingleNode("Eneray0EndPos");
            wave.Eneray0EndPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //桩身完整性能量计算起始位置
            xe = (XmlElement)waveNode.SelectSingleNode("EneraySStartPos");
            wave.EneraySStartPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //桩身完整性能量计算截止位置
            xe = (XmlElement)waveNode.SelectSingleNode("EneraySEndPos");
            wave.EneraySEndPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //注浆密实度计算模式
            xe = (XmlElement)waveNode.SelectSingleNode("CalCompactnessType");
            wave.CalCompactnessType = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //注浆密实度
            xe = (XmlElement)waveNode.SelectSingleNode("Compactness");
            wave.Compactness = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //注浆密实度级别
            xe = (XmlElement)waveNode.SelectSingleNode("CompactnessGrade");
            wave.CompactnessGrade = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //桩长
            xe = (XmlElement)waveNode.SelectSingleNode("LengthEvaluation");
            wave.LengthEvaluation = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //锚固
            xe = (XmlElement)waveNode.SelectSingleNode("AnchoringGrade");
            wave.AnchoringGrade = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //岩土级别
            xe = (XmlElement)waveNode.SelectSingleNode("RockGrade");
            wave.RockGrade = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //岩土内容
            xe = (XmlElement)waveNode.SelectSingleNode("IntegrityDetail");
            wave.IntegrityDetail = xe == null ? "" : xe.InnerText;
            //缺陷分析类型（1-最值法，2-比值法）
            xe = (XmlElement)waveNode.SelectSingleNode("AnalyseType");
            wave.AnalyseType = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展倍数
            xe = (XmlElement)waveNode.SelectSingleNode("ExpMultiple");
            wave.ExpMultiple = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展起始点
            xe = (XmlElement)waveNode.SelectSingleNode("ExpStartPoint");
            wave.ExpStartPoint = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //低通滤波
            xe = (XmlElement)waveNode.SelectSingleNode("LowPass");
            wave.LowPass = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //高通滤波
            xe = (XmlElement)waveNode.SelectSingleNode("HighPass");
            wave.HighPass = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //波形水平拖动量
            xe = (XmlElement)waveNode.SelectSingleNode("MoveLRCounter");
            wave.MoveLRCounter = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //波形垂直拖动量
            xe = (XmlElement)waveNode.SelectSingleNode("MoveUDCounter");
            wave.MoveUDCounter = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //是否积分
            xe = (XmlElement)waveNode.SelectSingleNode("IntegralOrNot");
            wave.IntegralOrNot = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;

            //扩展倍数
            xe = (XmlElement)waveNode.SelectSingleNode("ExpandMultiple");
            wave.ExpandMultiple = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //扩展结束点
            xe = (XmlElement)waveNode.SelectSingleNode("ExpEndPoint");
            wave.ExpEndPoint = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //平滑点数
            xe = (XmlElement)waveNode.SelectSingleNode("SmoothPoints");
            wave.SmoothPoints = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //模式1：时间前沿法，模式2：1/4周期法
            xe = (XmlElement)waveNode.SelectSingleNode("AnalyseMode");
            wave.AnalyseMode = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //模式1：标准法，模式2：自定义
            xe = (XmlElement)waveNode.SelectSingleNode("JudgeMethod");
            wave.JudgeMethod = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            xe = (XmlElement)waveNode.SelectSingleNode("BakMaxY");
            // BakMaxY is restored from the file rather than recomputed from the samples, so the
            // saved value sets the vertical scale.
            wave.BakMaxY = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("TopPointX");
            wave.TopPointX = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("BtmPointX");
            wave.BtmPointX = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("ExpPointX");
            wave.ExpPointX = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("FreePointX");
            wave.FreePointX = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("CalAvgOrNot");
            wave.CalAvgOrNot = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            xe = (XmlElement)waveNode.SelectSingleNode("BakY0");
            wave.BakY0 = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("CurY0");
            wave.CurY0 = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            xe = (XmlElement)waveNode.SelectSingleNode("XAxisUnit");
            wave.XAxisUnit = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            xe = (XmlElement)waveNode.SelectSingleNode("Index");
            // After saving a raw load, the average keeps Index 0 and measured waves keep 1..n
            // through this element.
            wave.Index = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //0线位置
            xe = (XmlElement)waveNode.SelectSingleNode("BaseLinePos");
            wave.BaseLinePos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //波形数据BakDataX
            xe = (XmlElement)waveNode.SelectSingleNode("BakDataX");
            // Each sample list is decoded by getData into a new list that replaces the wave's
            // field, so samples already there are discarded rather than appended. A missing
            // element throws, since getData reads its InnerText.
            getData(ref wave.BakDataX, xe);
            //波形数据BakDataY
            xe = (XmlElement)waveNode.SelectSingleNode("BakDataY");
            getData(ref wave.BakDataY, xe);
            //波形数据CurDataX
            xe = (XmlElement)waveNode.SelectSingleNode("CurDataX");
            getData(ref wave.CurDataX, xe);
            //波形数据CurDataY
            xe = (XmlElement)waveNode.SelectSingleNode("CurDataY");
            getData(ref wave.CurDataY, xe);
        }
        /// <summary>
        /// Type and Grade are stored as integers and cast to the enums without range checks, so an
        /// unknown number becomes an undefined enum value. StartPos and EndPos are point indices
        /// that exportSimpile uses into the plotted point list.
        /// </summary>
        private void readDefect(CAntDefect defect, XmlNode defectNode)
        {
            int n = 0;
            float fl = 0;

            XmlElement xe = null;
            //缺陷类型
            xe = (XmlElement)defectNode.SelectSingleNode("Type");
            defect.Type = (EDefectType)(xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n);
            //缺陷级别
            xe = (XmlElement)defectNode.SelectSingleNode("Grade");
            defect.Grade = (EDefectGrade)(xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n);
            //缺陷起始位置
            xe = (XmlElement)defectNode.SelectSingleNode("StartPos");
            defect.StartPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //缺陷结束位置
            xe = (XmlElement)defectNode.SelectSingleNode("EndPos");
            defect.EndPos = xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n;
            //缺陷起始位置
            xe = (XmlElement)defectNode.SelectSingleNode("StartX");
            defect.StartX = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //缺陷结束位置
            xe = (XmlElement)defectNode.SelectSingleNode("EndX");
            defect.EndX = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //缺陷起始位置距桩顶距离
            xe = (XmlElement)defectNode.SelectSingleNode("StartDis");
            defect.StartDis = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //缺陷结束位置距桩顶距离
            xe = (XmlElement)defectNode.SelectSingleNode("EndDis");
            defect.EndDis = xe == null || !float.TryParse(xe.InnerText, out fl) ? 0 : fl;
            //缺陷描述
            xe = (XmlElement)defectNode.SelectSingleNode("Desc");
            defect.Desc = xe == null ? "" : xe.InnerText;
        }
        /// <summary>
        /// Reads one integrity entry; a missing or unparsable Type gives 0 cast to EPropertiesType.
        /// The value is handed back through out and the caller adds it to the wave.
        /// </summary>
        private void readIntegrityDetail(out EPropertiesType type, XmlNode defectNode)
        {
            int n = 0;

            XmlElement xe = null;
            //缺陷类型
            xe = (XmlElement)defectNode.SelectSingleNode("Type");
            type = (EPropertiesType)(xe == null || !int.TryParse(xe.InnerText, out n) ? 0 : n);
        }

        /// <summary>
        /// Inverse of getBase64String: each 4 bytes decode to one float in machine byte order, so a
        /// 16-character string gives 12 bytes and 3 floats. Assigning a new list through ref
        /// replaces the caller's field.
        /// </summary>
        private void getData(ref List<float> data, XmlElement dataNode)
        {
            //波形数据Y
            data = new List<float>();
            byte[] buffer = Convert.FromBase64String(dataNode.InnerText);
            for (int i = 0; i < buffer.Length; i += 4)
            {
                data.Add(BitConverter.ToSingle(buffer, i));
            }
        }
        #endregion
        #region 数据存储
        /// <summary>
        /// 写XML
        /// </summary>
        /// <param name="fileName">文件名</param>
        private void writeAntrFile(string fileName)
        {
            // Builds the whole document in memory and saves it in one call, overwriting any
            // existing file. The layout here is what initAntrData expects. Numbers are written
            // with ToString and read back with TryParse, both in the current culture, so a file
            // round-trips when both run under the same culture.
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration declaration = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.AppendChild(declaration);
            XmlElement rootElmt = xmldoc.CreateElement("ANT");
            xmldoc.AppendChild(rootElmt);

            XmlElement curWaveIndex = xmldoc.CreateElement("CurWaveIndex");
            // Saved so the same wave is current again after reload.
            curWaveIndex.InnerText = _curWaveIndex.ToString();
            rootElmt.AppendChild(curWaveIndex);

            XmlElement fileInfoElmt = xmldoc.CreateElement("FileInfo");
            writeAntrFileInfo(this.FileInf, xmldoc, fileInfoElmt);
            rootElmt.AppendChild(fileInfoElmt);
            XmlElement projInfoElmt = xmldoc.CreateElement("ProjInfo");
            writeAntrProjInfo(this.ProjInf, xmldoc, projInfoElmt);
            rootElmt.AppendChild(projInfoElmt);
            XmlElement wavesElmt = xmldoc.CreateElement("Waves");
            writeAntrWaves(this.WaveList, xmldoc, wavesElmt);
            rootElmt.AppendChild(wavesElmt);

            xmldoc.Save(fileName);
        }
        /// <summary>
        /// Writes the file info strings as held; after a raw load the versions are already decimal
        /// text.
        /// </summary>
        private void writeAntrFileInfo(CAntFileInfo fileInfo, XmlDocument xmldoc, XmlElement fileInfoElmt)
        {
            XmlElement xe = null;
            //文件类型
            xe = xmldoc.CreateElement("FileType");
            xe.InnerText = fileInfo.FileType;
            fileInfoElmt.AppendChild(xe);
            //文件版本号
            xe = xmldoc.CreateElement("FileVer");
            xe.InnerText = fileInfo.FileVer;
            fileInfoElmt.AppendChild(xe);
            //软件名
            xe = xmldoc.CreateElement("SoftName");
            xe.InnerText = fileInfo.SoftName;
            fileInfoElmt.AppendChild(xe);
            //软件版本
            xe = xmldoc.CreateElement("SoftVersion");
            xe.InnerText = fileInfo.SoftVersion;
            fileInfoElmt.AppendChild(xe);
            //FPGA版本
            xe = xmldoc.CreateElement("FpgaVersion");
            xe.InnerText = fileInfo.FpgaVersion;
            fileInfoElmt.AppendChild(xe);
        }
        /// <summary>
        /// Writes every project field that readAntrProjInfo reads, lengths in metres.
        /// PreExposedLength is saved under the name ExposedLength, the name the reader looks for.
        /// </summary>
        private void writeAntrProjInfo(CAntProjInfo projInfo, XmlDocument xmldoc, XmlElement projInfoElmt)
        {
            XmlElement xe = null;
            //工程名称
            xe = xmldoc.CreateElement("ProjName");
            xe.InnerText = projInfo.ProjName;
            projInfoElmt.AppendChild(xe);
            //桩号
            xe = xmldoc.CreateElement("AnchorNo");
            xe.InnerText = projInfo.AnchorNo;
            projInfoElmt.AppendChild(xe);
            //锚桩位置（EG：1号桥墩2-1号锚桩3米）
            xe = xmldoc.CreateElement("AnchorStation");
            xe.InnerText = projInfo.AnchorStation;
            projInfoElmt.AppendChild(xe);
            //桩长（测试前设置，单位：米）
            xe = xmldoc.CreateElement("PreAnchorLength");
            xe.InnerText = projInfo.PreAnchorLength.ToString();
            projInfoElmt.AppendChild(xe);
            //桩长测速时使用的外露长（单位：米）
            xe = xmldoc.CreateElement("ExposedLength");
            xe.InnerText = projInfo.PreExposedLength.ToString();
            projInfoElmt.AppendChild(xe);
            //桩长测速的自由段长度（单位：米）
            xe = xmldoc.CreateElement("PreFreeLength");
            xe.InnerText = projInfo.PreFreeLength.ToString();
            projInfoElmt.AppendChild(xe);
            //孔径
            xe = xmldoc.CreateElement("AnchorDiameter");
            xe.InnerText = projInfo.AnchorDiameter;
            projInfoElmt.AppendChild(xe);
            //孔径
            xe = xmldoc.CreateElement("Aperture");
            xe.InnerText = projInfo.Aperture;
            projInfoElmt.AppendChild(xe);

            //声测波平均速度
            xe = xmldoc.CreateElement("RodSpeed");
            xe.InnerText = projInfo.RodSpeed.ToString();
            projInfoElmt.AppendChild(xe);
            //桩内波平均速度
            xe = xmldoc.CreateElement("BoltSpeed");
            xe.InnerText = projInfo.BoltSpeed.ToString();
            projInfoElmt.AppendChild(xe);
            //桩类型
            xe = xmldoc.CreateElement("AnchorType");
            xe.InnerText = projInfo.AnchorType.ToString();
            projInfoElmt.AppendChild(xe);
            //注浆材料
            xe = xmldoc.CreateElement("GroutingMaterial");
            xe.InnerText = projInfo.GroutingMaterial.ToString();
            projInfoElmt.AppendChild(xe);
            //混凝土标号
            xe = xmldoc.CreateElement("GroutingLabel");
            xe.InnerText = projInfo.GroutingLabel.ToString();
            projInfoElmt.AppendChild(xe);
            //灌注时间
            xe = xmldoc.CreateElement("GroutingTime");
            xe.InnerText = projInfo.GroutingTime;
            projInfoElmt.AppendChild(xe);
            //采样间隔设置
            xe = xmldoc.CreateElement("SampleInterval");
            xe.InnerText = projInfo.SampleInterval.ToString();
            projInfoElmt.AppendChild(xe);
            //采样点数
            xe = xmldoc.CreateElement("SamplePointCount");
            xe.InnerText = projInfo.SamplePointCount.ToString();
            projInfoElmt.AppendChild(xe);
            //采样方式
            xe = xmldoc.CreateElement("SampleMode");
            xe.InnerText = projInfo.SampleMode.ToString();
            projInfoElmt.AppendChild(xe);
            //采集波个数
            xe = xmldoc.CreateElement("SampleCount");
            xe.InnerText = projInfo.SampleCount.ToString();
            projInfoElmt.AppendChild(xe);
            //是否积分,0-否,1-是
            xe = xmldoc.CreateElement("Integrate");
            xe.InnerText = projInfo.Integrate.ToString();
            projInfoElmt.AppendChild(xe);
            //传感器类型,0-外置型,1-内置型
            xe = xmldoc.CreateElement("SensorType");
            xe.InnerText = projInfo.SensorType.ToString();
            projInfoElmt.AppendChild(xe);
            //扩展倍数
            xe = xmldoc.CreateElement("ExpNum");
            xe.InnerText = projInfo.ExpNum.ToString();
            projInfoElmt.AppendChild(xe);
            //传感器灵敏度
            xe = xmldoc.CreateElement("SensorArg");
            xe.InnerText = projInfo.SensorArg.ToString();
            projInfoElmt.AppendChild(xe);
            //高通滤波器
            xe = xmldoc.CreateElement("HighPass");
            xe.InnerText = projInfo.HighPass.ToString();
            projInfoElmt.AppendChild(xe);
            //低通滤波器
            xe = xmldoc.CreateElement("LowPass");
            xe.InnerText = projInfo.LowPass.ToString();
            projInfoElmt.AppendChild(xe);
            //延时时间
            xe = xmldoc.CreateElement("DelayTime");
            xe.InnerText = projInfo.DelayTime.ToString();
            projInfoElmt.AppendChild(xe);
            //触发级别
            xe = xmldoc.CreateElement("TriggerLevel");
            xe.InnerText = projInfo.TriggerLevel.ToString();
            projInfoElmt.AppendChild(xe);
            //检测规范
            xe = xmldoc.CreateElement("TestNormal");
            xe.InnerText = projInfo.TestNormal;
            projInfoElmt.AppendChild(xe);
            //检测单位
            xe = xmldoc.CreateElement("TestUnit");
            xe.InnerText = projInfo.TestUnit;
            projInfoElmt.AppendChild(xe);
            //测试时间
            xe = xmldoc.CreateElement("TestTime");
            xe.InnerText = projInfo.TestTime;
            projInfoElmt.AppendChild(xe);
            //测试人
            xe = xmldoc.CreateElement("Tester");
            xe.InnerText = projInfo.Tester;
            projInfoElmt.AppendChild(xe);
            //建设单位
            xe = xmldoc.CreateElement("BuildUnit");
            xe.InnerText = projInfo.BuildUnit;
            projInfoElmt.AppendChild(xe);
            //建设时间
            xe = xmldoc.CreateElement("BuildTime");
            xe.InnerText = projInfo.BuildTime;
            projInfoElmt.AppendChild(xe);
        }
        /// <summary>
        /// One Wave element per list entry in list order, including an averaged wave at entry 0
        /// when there is one, so reloading restores the same order.
        /// </summary>
        private void writeAntrWaves(List<CAntWaveData> waves, XmlDocument xmldoc, XmlElement wavesElmt)
        {
            for (int i = 0; i < waves.Count; ++i)
            {
                XmlElement waveElmt = null;
                waveElmt = xmldoc.CreateElement("Wave");
                writeAntrSingleWave(waves[i], xmldoc, waveElmt);
                wavesElmt.AppendChild(waveElmt);
            }
        }
        /// <summary>
        /// Mirrors readAntrSingleWave field by field: a field added to one side must be added to
        /// the other under the same element name, or it is lost or defaulted on reload. ExpMultiple
        /// and ExpandMultiple are written as two separate elements.
        /// </summary>
        private void writeAntrSingleWave(CAntWaveData wave, XmlDocument xmldoc, XmlElement waveElmt)
        {
            XmlElement xe = null;
            //桩顶位置
            xe = xmldoc.CreateElement("AnchorTopPos");
            xe.InnerText = wave.AnchorTopPos.ToString();
            waveElmt.AppendChild(xe);
            //桩底位置
            xe = xmldoc.CreateElement("AnchorBtmPos");
            xe.InnerText = wave.AnchorBtmPos.ToString();
            waveElmt.AppendChild(xe);
            //扩展位置
            xe = xmldoc.CreateElement("AnchorEpdPos");
            xe.InnerText = wave.AnchorEpdPos.ToString();
            waveElmt.AppendChild(xe);
            //自由段位置
            xe = xmldoc.CreateElement("AnchorFreePos");
            xe.InnerText = wave.AnchorFreePos.ToString();
            waveElmt.AppendChild(xe);
            //缺陷列表
            xe = xmldoc.CreateElement("DefectList");
            // An empty defect list is still written as an empty element, because
            // readAntrSingleWave requires DefectList to exist.
            for (int i = 0; i < wave.DefectList.Count; ++i)
            {
                XmlElement defectElmt = xmldoc.CreateElement("Defect");
                writeDefect(wave.DefectList[i], xmldoc, defectElmt);
                xe.AppendChild(defectElmt);
            }
            waveElmt.AppendChild(xe);
            //完整性明细列表
            xe = xmldoc.CreateElement("IntegrityDetailList");
            // Each entry becomes an IntegrityDetail element holding a Type child, which
            // readIntegrityDetail reads back.
            for (int i = 0; i < wave.IntegrityDetailList.Count; ++i)
            {
                XmlElement defectElmt = xmldoc.CreateElement("IntegrityDetail");
                writeIntegrityDetail(wave.IntegrityDetailList[i], xmldoc, defectElmt);
                xe.AppendChild(defectElmt);
            }
            waveElmt.AppendChild(xe);
            //测试时间
            xe = xmldoc.CreateElement("TestTime");
            xe.InnerText = wave.TestTime.ToString();
            waveElmt.AppendChild(xe);
            //预设桩长
            xe = xmldoc.CreateElement("PreAnchorLength");
            xe.InnerText = wave.PreAnchorLength.ToString();
            waveElmt.AppendChild(xe);
            //声测波平均速度
            xe = xmldoc.CreateElement("RodSpeed");
            xe.InnerText = wave.RodSpeed.ToString();
            waveElmt.AppendChild(xe);
            //桩内波速度（等同声测波平均速度）
            xe = xmldoc.CreateElement("AnchorSpeed");
            xe.InnerText = wave.AnchorSpeed.ToString();
            waveElmt.AppendChild(xe);
            //桩长
            xe = xmldoc.CreateElement("AnchorLength");
            xe.InnerText = wave.AnchorLength.ToString();
            waveElmt.AppendChild(xe);
            //外露长
            xe = xmldoc.CreateElement("ExposedLength");
            xe.InnerText = wave.ExposedLength.ToString();
            waveElmt.AppendChild(xe);
            //自由段长度
            xe = xmldoc.CreateElement("FreeLength");
            xe.InnerText = wave.FreeLength.ToString();
            waveElmt.AppendChild(xe);
            //采样间隔(单位：us)
            xe = xmldoc.CreateElement("Interval");
            xe.InnerText = wave.Interval.ToString();
            waveElmt.AppendChild(xe);
            //传感器灵敏度
            xe = xmldoc.CreateElement("SensorArg");
            xe.InnerText = wave.SensorArg.ToString();
            waveElmt.AppendChild(xe);
            //Beta值，岩土密实度基准
            xe = xmldoc.CreateElement("Beta");
            xe.InnerText = wave.Beta.ToString();
            waveElmt.AppendChild(xe);
            //桩身完整性能量计算起始位置
            xe = xmldoc.CreateElement("Eneray0StartPos");
            xe.InnerText = wave.Eneray0StartPos.ToString();
            waveElmt.AppendChild(xe);
            //桩身完整性能量计算截止位置
            xe = xmldoc.CreateElement("Eneray0EndPos");
            xe.InnerText = wave.Eneray0EndPos.ToString();
            waveElmt.AppendChild(xe);
            //桩身完整性能量计算起始位置
            xe = xmldoc.CreateElement("EneraySStartPos");
            xe.InnerText = wave.EneraySStartPos.ToString();
            waveElmt.AppendChild(xe);
            //桩身完整性能量计算截止位置
            xe = xmldoc.CreateElement("EneraySEndPos");
            xe.InnerText = wave.EneraySEndPos.ToString();
            waveElmt.AppendChild(xe);
            //注浆密实度计算模式
            xe = xmldoc.CreateElement("CalCompactnessType");
            xe.InnerText = wave.CalCompactnessType.ToString();
            waveElmt.AppendChild(xe);
            //注浆密实度
            xe = xmldoc.CreateElement("Compactness");
            xe.InnerText = wave.Compactness.ToString();
            waveElmt.AppendChild(xe);
            //注浆密实度级别
            xe = xmldoc.CreateElement("CompactnessGrade");
            xe.InnerText = wave.CompactnessGrade.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("LengthEvaluation");
            xe.InnerText = wave.LengthEvaluation.ToString();
            waveElmt.AppendChild(xe);
            //锚固
            xe = xmldoc.CreateElement("AnchoringGrade");
            xe.InnerText = wave.AnchoringGrade.ToString();
            waveElmt.AppendChild(xe);
            //岩土级别
            xe = xmldoc.CreateElement("RockGrade");
            xe.InnerText = wave.RockGrade.ToString();
            waveElmt.AppendChild(xe);
            //桩身完整性分级
            xe = xmldoc.CreateElement("IntegrityDetail");
            xe.InnerText = wave.IntegrityDetail.ToString();
            waveElmt.AppendChild(xe);
            //缺陷分析类型（1-最值法，2-比值法）
            xe = xmldoc.CreateElement("AnalyseType");
            xe.InnerText = wave.AnalyseType.ToString();
            waveElmt.AppendChild(xe);
            //扩展倍数
            xe = xmldoc.CreateElement("ExpMultiple");
            xe.InnerText = wave.ExpMultiple.ToString();
            waveElmt.AppendChild(xe);
            //扩展起始点
            xe = xmldoc.CreateElement("ExpStartPoint");
            xe.InnerText = wave.ExpStartPoint.ToString();
            waveElmt.AppendChild(xe);
            //低通滤波器
            xe = xmldoc.CreateElement("LowPass");
            xe.InnerText = wave.LowPass.ToString();
            waveElmt.AppendChild(xe);
            //高通滤波器
            xe = xmldoc.CreateElement("HighPass");
            xe.InnerText = wave.HighPass.ToString();
            waveElmt.AppendChild(xe);
            //波形水平拖动量
            xe = xmldoc.CreateElement("MoveLRCounter");
            xe.InnerText = wave.MoveLRCounter.ToString();
            waveElmt.AppendChild(xe);
            //波形垂直拖动量
            xe = xmldoc.CreateElement("MoveUDCounter");
            xe.InnerText = wave.MoveUDCounter.ToString();
            waveElmt.AppendChild(xe);
            //是否积分
            xe = xmldoc.CreateElement("IntegralOrNot");
            xe.InnerText = wave.IntegralOrNot.ToString();
            waveElmt.AppendChild(xe);
            //扩展倍数
            xe = xmldoc.CreateElement("ExpandMultiple");
            xe.InnerText = wave.ExpandMultiple.ToString();
            waveElmt.AppendChild(xe);
            //扩展结束点
            xe = xmldoc.CreateElement("ExpEndPoint");
            xe.InnerText = wave.ExpEndPoint.ToString();
            waveElmt.AppendChild(xe);
            //平滑点数
            xe = xmldoc.CreateElement("SmoothPoints");
            xe.InnerText = wave.SmoothPoints.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("AnalyseMode");
            xe.InnerText = wave.AnalyseMode.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("JudgeMethod");
            xe.InnerText = wave.JudgeMethod.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("BakMaxY");
            xe.InnerText = wave.BakMaxY.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("TopPointX");
            xe.InnerText = wave.TopPointX.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("BtmPointX");
            xe.InnerText = wave.BtmPointX.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("ExpPointX");
            xe.InnerText = wave.ExpPointX.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("FreePointX");
            xe.InnerText = wave.FreePointX.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("CalAvgOrNot");
            xe.InnerText = wave.CalAvgOrNot.ToString();
            waveElmt.AppendChild(xe);

            xe = xmldoc.CreateElement("BakY0");
            xe.InnerText = wave.BakY0.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("CurY0");
            xe.InnerText = wave.CurY0.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("XAxisUnit");
            xe.InnerText = wave.XAxisUnit.ToString();
            waveElmt.AppendChild(xe);
            xe = xmldoc.CreateElement("Index");
            xe.InnerText = wave.Index.ToString();
            waveElmt.AppendChild(xe);
            //0线位置
            xe = xmldoc.CreateElement("BaseLinePos");
            xe.InnerText = wave.BaseLinePos.ToString();
            waveElmt.AppendChild(xe);
            //波形数据BakDataX
            xe = xmldoc.CreateElement("BakDataX");
            // The four sample lists are written last as Base64; Bak and Cur are saved separately,
            // so both the loaded samples and the current copy survive a reload.
            xe.InnerText = getBase64String(wave.BakDataX);
            waveElmt.AppendChild(xe);
            //波形数据BakDataY
            xe = xmldoc.CreateElement("BakDataY");
            xe.InnerText = getBase64String(wave.BakDataY);
            waveElmt.AppendChild(xe);
            //波形数据CurDataX
            xe = xmldoc.CreateElement("CurDataX");
            xe.InnerText = getBase64String(wave.CurDataX);
            waveElmt.AppendChild(xe);
            //波形数据CurDataY
            xe = xmldoc.CreateElement("CurDataY");
            xe.InnerText = getBase64String(wave.CurDataY);
            waveElmt.AppendChild(xe);
        }
        /// <summary>
        /// Enums are written as their integer values, matching the casts in readDefect. The method
        /// uses only its arguments, hence static.
        /// </summary>
        private static void writeDefect(CAntDefect defect, XmlDocument xmldoc, XmlElement defectListElmt)
        {
            XmlElement xe = null;
            //缺陷类型
            xe = xmldoc.CreateElement("Type");
            xe.InnerText = ((int)defect.Type).ToString();
            defectListElmt.AppendChild(xe);
            //缺陷级别
            xe = xmldoc.CreateElement("Grade");
            xe.InnerText = ((int)defect.Grade).ToString();
            defectListElmt.AppendChild(xe);
            //缺陷起始位置
            xe = xmldoc.CreateElement("StartPos");
            xe.InnerText = defect.StartPos.ToString();
            defectListElmt.AppendChild(xe);
            //缺陷结束位置
            xe = xmldoc.CreateElement("EndPos");
            xe.InnerText = defect.EndPos.ToString();
            defectListElmt.AppendChild(xe);
            //缺陷起始位置
            xe = xmldoc.CreateElement("StartX");
            xe.InnerText = defect.StartX.ToString();
            defectListElmt.AppendChild(xe);
            //缺陷结束位置
            xe = xmldoc.CreateElement("EndX");
            xe.InnerText = defect.EndX.ToString();
            defectListElmt.AppendChild(xe);
            //缺陷起始位置距桩顶距离
            xe = xmldoc.CreateElement("StartDis");
            xe.InnerText = defect.StartDis.ToString();
            defectListElmt.AppendChild(xe);
            //缺陷结束位置距桩顶距离
            xe = xmldoc.CreateElement("EndDis");
            xe.InnerText = defect.EndDis.ToString();
            defectListElmt.AppendChild(xe);
            //缺陷描述
            xe = xmldoc.CreateElement("Desc");
            xe.InnerText = defect.Desc.ToString();
            defectListElmt.AppendChild(xe);
        }
        private static void writeIntegrityDetail(EPropertiesType type, XmlDocument xmldoc, XmlElement integrityListElmt)
        {
            XmlElement xe = null;
            //类型
            xe = xmldoc.CreateElement("Type");
            xe.InnerText = ((int)type).ToString();
            integrityListElmt.AppendChild(xe);
        }
        /// <summary>
        /// Packs each float as 4 bytes in machine byte order, so n samples give 4n bytes; 3 samples
        /// give 12 bytes and a 16-character string. An empty list gives an empty string, which
        /// getData decodes back to an empty list.
        /// </summary>
        private string getBase64String(List<float> data)
        {
            byte[] buffer = new byte[data.Count * 4];
            for (int i = 0; i < data.Count; i++)
            {
                Array.Copy(BitConverter.GetBytes(data[i]), 0, buffer, 4 * i, 4);
            }
            return Convert.ToBase64String(buffer);
        }
        #endregion
        #region 数据处理
        /// <summary>
        /// Indexes WaveList directly with _curWaveIndex, so an index outside the list throws
        /// ArgumentOutOfRangeException. GetProperties, SetRodSpeed and the drawing exports all go
        /// through here.
        /// </summary>
        public CAntWaveData GetCurWaveData()
        {
            return WaveList[_curWaveIndex];
        }
        /// <summary>
        /// Checked access: returns null instead of throwing when index is negative or not below the
        /// count.
        /// </summary>
        public CAntWaveData GetWaveDataByIndex(int index)
        {
            if (index < WaveList.Count && index >= 0)
            {
                return WaveList[index];
            }
            return null;
        }
        /// <summary>
        /// Accepts any value unchecked; a bad index only fails later in GetCurWaveData.
        /// </summary>
        public void SetCurWaveIndex(int index)
        {
            _curWaveIndex = index;
        }
        /// <summary>
        /// Updates the project rod speed and only the current wave; other waves keep their own
        /// RodSpeed.
        /// </summary>
        public void SetRodSpeed(float speed)
        {
            _projInf.RodSpeed = speed;
            GetCurWaveData().SetRodSpeed(speed);
        }
        /// <summary>
        /// Builds a point-by-point average of BakDataY over the waves whose CalAvgOrNot is 1. The
        /// result is a clone of the first wave with Index 0 and its Y lists refilled, so X values,
        /// markers and settings come from that wave. The loop runs SamplePointCount times, so every
        /// selected wave needs at least that many samples; two selected waves holding 0.2 and 0.6
        /// at a point give 0.4 there.
        /// </summary>
        public CAntWaveData CalAvgWaveData()
        {
            if (_waveList.Count == 0)
            {
                return null;
            }
            // The clone is taken from the first wave whether or not its own CalAvgOrNot is set.
            CAntWaveData avgWaveData = CAntAlogrithm.Clone<CAntWaveData>(_waveList[0]);
            avgWaveData.Index = 0;
            avgWaveData.BakDataY.Clear();
            avgWaveData.CurDataY.Clear();
            for (int j = 0; j < _projInf.SamplePointCount; j++)
            {
                float tempValue = 0;
                int counter = 0;
                for (int i = 0; i < _waveList.Count; i++)
                {
                    if (_waveList[i].CalAvgOrNot == 1)
                    {
                        counter++;
                        tempValue += _waveList[i].BakDataY[j];
                    }
                }
                // counter is the number of selected waves; when none has CalAvgOrNot set to 1 this
                // is 0 / 0 in floating point and every averaged point is NaN.
                var tempAvgValue = tempValue / counter;
                avgWaveData.BakDataY.Add(tempAvgValue);
                avgWaveData.CurDataY.Add(tempAvgValue);
            }
            // As for loaded waves, BakMaxY is the larger of the maximum and the magnitude of the
            // minimum. A SamplePointCount of 0 leaves the list empty and Min throws.
            float min = Math.Abs(avgWaveData.BakDataY.Min());
            avgWaveData.BakMaxY = avgWaveData.BakDataY.Max();
            avgWaveData.BakMaxY = avgWaveData.BakMaxY < min ? min : avgWaveData.BakMaxY;
            avgWaveData.CalTopAndBtmAndEpdPos(1);
            return avgWaveData;
        }
        /// <summary>
        /// Shifts every wave, the current one included, by its top marker minus the current wave's
        /// top marker, so all top markers line up with the current wave's. With the current top at
        /// 120, a wave whose top is at 135 gets move = 15 and the current wave gets 0. The
        /// reference is read once before the loop, so later changes to AnchorTopPos do not affect
        /// the shifts.
        /// </summary>
        public void AlignWaveToTopPos()
        {
            if (WaveList.Count == 0)
            {
                return;
            }
            int move = 0;
            int TopPos = WaveList[_curWaveIndex].AnchorTopPos;
            for (int i = 0; i < WaveList.Count; i++)
            {
                move = WaveList[i].AnchorTopPos - TopPos;
                WaveList[i].MoveLeftOrRight(move);
            }
        }
        /// <summary>
        /// Rebuilds Properties from public fields of FileInf, then ProjInf, then the current wave;
        /// when names repeat, the first one added is kept. A few entries are then overwritten with
        /// formatted text: an AnchorSpeed of 3812.6 becomes 3813 with F0, and an AnchorLength of
        /// 12.5 becomes 12.50 with F2.
        /// </summary>
        public void GetProperties()
        {
            // Assigning Properties replaces the _properties field, so the ref _properties calls
            // below fill this new dictionary.
            Properties = new Dictionary<string, string>();
            GetProperties(FileInf, ref _properties);
            GetProperties(ProjInf, ref _properties);
            GetProperties(GetCurWaveData(), ref _properties);
            var wave = GetCurWaveData();
            Properties["AnchorSpeed"] = wave.AnchorSpeed.ToString("F0");
            Properties["AnchorLength"] = wave.AnchorLength.ToString("F2");
            Properties["ExposedLength"] = wave.ExposedLength.ToString("F2");//桩外露长度
            // Project codes index the description tables in CAntGlobal and -1 gives an empty
            // string; any other code must be a valid index into its table.
            Properties["AnchorType"] = ProjInf.AnchorType == -1 ? "" : CAntGlobal.AnchorTypeDesc[ProjInf.AnchorType];
            Properties["GroutingMaterial"] = ProjInf.GroutingMaterial == -1 ? "" : CAntGlobal.GroutingMaterialDesc[ProjInf.GroutingMaterial];
            Properties["GroutingLabel"] = ProjInf.GroutingLabel == -1 ? "" : CAntGlobal.GroutingLabelDesc[ProjInf.GroutingLabel];
        }

        /// <summary>
        /// Reads public fields only through reflection, not properties, and stores each value's
        /// ToString under the field name. Keys already present are kept, which gives earlier
        /// sources priority. A null source adds nothing.
        /// </summary>
        private void GetProperties<T>(T t, ref Dictionary<string, string> ret)
        {
            if (t == null)
            {
                return;
            }
            System.Reflection.FieldInfo[] fi = t.GetType().GetFields();
            for (int i = 0; i < fi.Length; i++)
            {
                string name = fi[i].Name;
                string val = fi[i].GetValue(t).ToString();
                if (!ret.ContainsKey(name))
                {
                    ret.Add(name, val);
                }
            }
        }
        #endregion
        #region 导出emf、图片

        /// <summary>
        /// 导出emf格式图片
        /// </summary>
        /// <param name="imageWidth">图像宽度</param>
        /// <param name="imageHeight">图像高度</param>
        /// <param name="showTop">是否显示桩顶</param>
        /// <param name="showExp">是否显示拓展</param>
        /// <param name="showBottom">是否显示桩底</param>
        /// <returns></returns>
        public string ExportEmf(float imageWidth, float imageHeight, bool showSimpile, bool fitLength, bool showTop, bool showExp, bool showBottom)
        {
            // Treats imageWidth and imageHeight as points: 0.35277778 is 25.4 / 72, the
            // millimetres in one point, so 400 becomes about 141.1 mm. The reference bitmap is
            // sized at 4/3 of the given numbers, 533 pixels for 400.
            float valConvert = 4.0f / 3f;
            float convertToMM = 0.35277778f;
            float destImageWidth = imageWidth * convertToMM;
            float destImageHeight = imageHeight * convertToMM;
            string filePath = createEmfPath();
            List<PointF> listDrawPoints = new List<PointF>();
            Bitmap destBitmap = new Bitmap((int)(imageWidth * valConvert), (int)(imageHeight * valConvert), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics destTemp = Graphics.FromImage(destBitmap);
            // The metafile records into a new file in TEMP and uses the bitmap's device context as
            // reference; that context is released once the metafile's Graphics exists. Drawing
            // uses millimetre page units, so all layout rectangles below are in mm.
            System.Drawing.Imaging.Metafile metafile = new System.Drawing.Imaging.Metafile(filePath, destTemp.GetHdc());
            Graphics grap = Graphics.FromImage(metafile);
            destTemp.ReleaseHdc();
            grap.PageUnit = GraphicsUnit.Millimeter;
            grap.Clear(Color.White);
            var curWaveData = GetCurWaveData();
            if (showSimpile)
            {
                // Up to 60 mm tall, the wave, axis and schematic get 8/12, 1/12 and 3/12 of the
                // height, so 48 mm gives 32, 4 and 12 mm. Taller images keep the axis at 5 mm and
                // the schematic at 15 mm and give the rest to the wave, so 100 mm gives 80, 5 and
                // 15. Each band starts where the previous one ends.
                if (destImageHeight <= 60)
                {
                    RectangleF waveRect = new RectangleF(0, 0, destImageWidth, destImageHeight * 8 / 12);
                    // exportWave must run first: it fills and offsets listDrawPoints, which
                    // exportXAxis and exportSimpile then read for marker x positions.
                    exportWave(curWaveData, grap, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                    RectangleF xAxisRect = new RectangleF(0, waveRect.Y + waveRect.Height, destImageWidth, destImageHeight * 1 / 12);
                    exportXAxis(curWaveData, grap, xAxisRect, listDrawPoints);
                    RectangleF simpileRect = new RectangleF(0, xAxisRect.Y + xAxisRect.Height, destImageWidth, destImageHeight * 3 / 12);
                    exportSimpile(curWaveData, grap, simpileRect, listDrawPoints);
                }
                else
                {
                    RectangleF waveRect = new RectangleF(0, 0, destImageWidth, destImageHeight - 20);
                    exportWave(curWaveData, grap, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                    RectangleF xAxisRect = new RectangleF(0, waveRect.Y + waveRect.Height, destImageWidth, 5);
                    exportXAxis(curWaveData, grap, xAxisRect, listDrawPoints);
                    RectangleF simpileRect = new RectangleF(0, xAxisRect.Y + xAxisRect.Height, destImageWidth, 15);
                    exportSimpile(curWaveData, grap, simpileRect, listDrawPoints);
                }
            }
            else
            {
                // Without the schematic, the wave takes 9/10 of the height and the axis the
                // remaining 1/10.
                RectangleF waveRect = new RectangleF(0, 0, destImageWidth, destImageHeight * 9 / 10);
                exportWave(curWaveData, grap, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                RectangleF xAxisRect = new RectangleF(0, waveRect.Y + waveRect.Height, destImageWidth, destImageHeight * 1 / 10);
                exportXAxis(curWaveData, grap, xAxisRect, listDrawPoints);
            }
            // The metafile is only finished once the Graphics and the metafile are disposed. The
            // path is returned after that.
            grap.Save();
            grap.Dispose();
            metafile.Dispose();
            destTemp.Dispose();
            destBitmap.Dispose();
            return filePath;
        }
        /// <summary>
        /// 导出emf格式图片
        /// </summary>
        /// <param name="imageWidth">图像宽度</param>
        /// <param name="imageHeight">图像高度</param>
        /// <param name="showSimpile">是否显示缺陷分析图</param>
        /// <param name="fitLength">是否自适应长度</param>
        /// <param name="showTop">是否显示桩顶</param>
        /// <param name="showExp">是否显示拓展</param>
        /// <param name="showBottom">是否显示桩底</param>
        /// <returns></returns>
        public string ExportEmf(CAntWaveData curChanel, float imageWidth, float imageHeight, bool showSimpile, bool fitLength, bool showTop, bool showExp, bool showBottom)
        {
            // Same layout and output as the other overload, but draws the wave passed in instead
            // of the current one. exportXAxis still sets that wave's X axis unit from the system
            // settings.
            float valConvert = 4.0f / 3f;
            float convertToMM = 0.35277778f;
            float destImageWidth = imageWidth * convertToMM;
            float destImageHeight = imageHeight * convertToMM;
            string filePath = createEmfPath();
            List<PointF> listDrawPoints = new List<PointF>();
            Bitmap destBitmap = new Bitmap((int)(imageWidth * valConvert), (int)(imageHeight * valConvert), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics destTemp = Graphics.FromImage(destBitmap);
            System.Drawing.Imaging.Metafile metafile = new System.Drawing.Imaging.Metafile(filePath, destTemp.GetHdc());
            Graphics grap = Graphics.FromImage(metafile);
            destTemp.ReleaseHdc();
            grap.PageUnit = GraphicsUnit.Millimeter;
            grap.Clear(Color.White);
            if (showSimpile)
            {
                if (destImageHeight <= 60)
                {
                    RectangleF waveRect = new RectangleF(0, 0, destImageWidth, destImageHeight * 8 / 12);
                    exportWave(curChanel, grap, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                    RectangleF xAxisRect = new RectangleF(0, waveRect.Y + waveRect.Height, destImageWidth, destImageHeight * 1 / 12);
                    exportXAxis(curChanel, grap, xAxisRect, listDrawPoints);
                    RectangleF simpileRect = new RectangleF(0, xAxisRect.Y + xAxisRect.Height, destImageWidth, destImageHeight * 3 / 12);
                    exportSimpile(curChanel, grap, simpileRect, listDrawPoints);
                }
                else
                {
                    RectangleF waveRect = new RectangleF(0, 0, destImageWidth, destImageHeight - 20);
                    exportWave(curChanel, grap, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                    RectangleF xAxisRect = new RectangleF(0, waveRect.Y + waveRect.Height, destImageWidth, 5);
                    exportXAxis(curChanel, grap, xAxisRect, listDrawPoints);
                    RectangleF simpileRect = new RectangleF(0, xAxisRect.Y + xAxisRect.Height, destImageWidth, 15);
                    exportSimpile(curChanel, grap, simpileRect, listDrawPoints);
                }
            }
            else
            {
                RectangleF waveRect = new RectangleF(0, 0, destImageWidth, destImageHeight * 9 / 10);
                exportWave(curChanel, grap, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                RectangleF xAxisRect = new RectangleF(0, waveRect.Y + waveRect.Height, destImageWidth, destImageHeight * 1 / 10);
                exportXAxis(curChanel, grap, xAxisRect, listDrawPoints);
            }
            grap.Save();
            grap.Dispose();
            metafile.Dispose();
            destTemp.Dispose();
            destBitmap.Dispose();
            return filePath;
        }
        /// <summary>
        /// 导出位图
        /// </summary>
        /// <param name="gs">图像</param>
        /// <param name="rect">区域</param>
        /// <param name="showSimpile">是否显示缺陷分析图</param>
        /// <param name="fitLength">是否自适应长度</param>
        /// <param name="showTop">是否显示桩顶</param>
        /// <param name="showExp">是否显示拓展</param>
        /// <param name="showBottom">是否显示桩底</param>
        public void ExportImage(Graphics gs, RectangleF rect, bool showSimpile, bool fitLength, bool showTop, bool showExp, bool showBottom)
        {
            // Draws into the caller's Graphics inside rect, in whatever page unit the caller set;
            // the 60 threshold and the fixed 20 and 5 and 15 sizes apply in that unit. The bands
            // start at rect.X and rect.Y. Any exception is caught and dropped, so the caller gets
            // no signal and may be left with a partly drawn image.
            try
            {
                List<PointF> listDrawPoints = new List<PointF>();
                float height = rect.Height;
                float width = rect.Width;

                var curWaveData = GetCurWaveData();
                if (showSimpile)
                {
                    if (rect.Height <= 60)
                    {
                        //绘制波形
                        RectangleF waveRect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height * 8 / 12);
                        exportWave(curWaveData, gs, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                        //绘制X轴
                        RectangleF xAxisRect = new RectangleF(rect.X, waveRect.Y + waveRect.Height, rect.Width, rect.Height * 1 / 12);
                        exportXAxis(curWaveData, gs, xAxisRect, listDrawPoints);
                        //绘制示意图
                        RectangleF simpileRect = new RectangleF(rect.X, xAxisRect.Y + xAxisRect.Height, rect.Width, rect.Height * 3 / 12);
                        exportSimpile(curWaveData, gs, simpileRect, listDrawPoints);
                    }
                    else
                    {
                        //绘制波形
                        RectangleF waveRect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height - 20);
                        exportWave(curWaveData, gs, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                        //绘制X轴
                        RectangleF xAxisRect = new RectangleF(rect.X, waveRect.Y + waveRect.Height, rect.Width, 5);
                        exportXAxis(curWaveData, gs, xAxisRect, listDrawPoints);
                        //绘制示意图
                        RectangleF simpileRect = new RectangleF(rect.X, xAxisRect.Y + xAxisRect.Height, rect.Width, 15);
                        exportSimpile(curWaveData, gs, simpileRect, listDrawPoints);
                    }
                }
                else
                {
                    //绘制波形
                    RectangleF waveRect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height * 9 / 10);
                    exportWave(curWaveData, gs, waveRect, fitLength, showTop, showExp, showBottom, ref listDrawPoints);
                    //绘制X轴
                    RectangleF xAxisRect = new RectangleF(rect.X, waveRect.Y + waveRect.Height, rect.Width, rect.Height * 1 / 10);
                    exportXAxis(curWaveData, gs, xAxisRect, listDrawPoints);
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 导出波形
        /// </summary>
        /// <param name="grap">具体Graphics对象</param>
        /// <param name="rect">具体区域</param>
        private void exportWave(CAntWaveData curChanel, Graphics grap, RectangleF rect, bool fitLength, bool showTop, bool showExp, bool showBottom, ref List<PointF> listDrawPoints)
        {
            // Flips the y axis about the area's height so larger values go up. Point y values from
            // changeToDrawPoints run from 0 at the bottom to rect.Height at the top, and
            // subtracting rect.Y after the flip puts them inside rect. The transform is undone in
            // reverse order at the end, so later bands draw unflipped.
            grap.TranslateTransform(0, rect.Height);
            grap.ScaleTransform(1, -1);
            using (Pen pen = new Pen(Color.Black, 0.01f))
            {
                try
                {
                    // Zero line at mid-height, which is where a sample of 0 lands because the
                    // vertical range is symmetric.
                    grap.DrawLine(pen, rect.X + 0, -rect.Y + rect.Height / 2, rect.X + rect.Width, -rect.Y + rect.Height / 2);
                    bool b = changeToDrawPoints(curChanel, listDrawPoints, rect.Width, rect.Height, fitLength);
                    if (b)
                    {
                        for (int i = 0; i < listDrawPoints.Count; i++)
                        {
                            // Offsets the points in place, so the shared list holds absolute
                            // positions afterwards; exportXAxis and exportSimpile use these
                            // shifted x values.
                            listDrawPoints[i] = new PointF(listDrawPoints[i].X + rect.X, listDrawPoints[i].Y - rect.Y);
                        }
                        grap.DrawLines(pen, listDrawPoints.ToArray());
                        // Fills the positive half of the wave: a curve with tension 0, which gives
                        // straight segments, runs through the points and is closed at both ends on
                        // the zero line; it is intersected with the half of the area above the
                        // zero line and filled black.
                        GraphicsPath gph = new GraphicsPath(FillMode.Alternate);
                        List<PointF> tempList = new List<PointF>(listDrawPoints);
                        tempList.Insert(0, new PointF(rect.X + 0, -rect.Y + rect.Height / 2));
                        tempList.Add(new PointF(rect.X + rect.Width, -rect.Y + rect.Height / 2));
                        gph.AddCurve(tempList.ToArray(), 0);
                        Region rg = new Region(gph);
                        Region rg1 = new Region(new RectangleF(rect.X, -rect.Y, rect.Width, rect.Height / 2));
                        Region rg2 = new Region(new RectangleF(rect.X, -rect.Y + rect.Height / 2, rect.Width, rect.Height / 2));
                        rg.Intersect(rg2);
                        grap.FillRegion(Brushes.Black, rg);
                    }
                }
                catch (Exception)
                {
                }

                float lineX = 0;
                // Marker lines are drawn at the x of the plotted point whose list index equals the
                // marker's sample index, and only when that index lies inside the list. An empty
                // list from a failed conversion therefore draws no markers.
                if (showTop)
                {
                    //绘制桩顶线
                    if (curChanel.AnchorTopPos < listDrawPoints.Count)
                    {
                        lineX = listDrawPoints[curChanel.AnchorTopPos].X;
                        grap.DrawLine(pen, lineX, -rect.Y, lineX, -rect.Y + rect.Height);
                    }
                }

                if (showBottom)
                {
                    //绘制桩底线
                    if (curChanel.AnchorBtmPos < listDrawPoints.Count)
                    {
                        lineX = listDrawPoints[curChanel.AnchorBtmPos].X;
                        grap.DrawLine(pen, lineX, -rect.Y, lineX, -rect.Y + rect.Height);
                    }
                }
                if (showExp)
                {
                    // Expansion and free markers are dotted; the dash style stays set, which has
                    // no effect because the pen is disposed right after.
                    pen.DashStyle = DashStyle.Dot;
                    //绘制拓展线
                    if (curChanel.AnchorEpdPos < listDrawPoints.Count)
                    {
                        lineX = listDrawPoints[curChanel.AnchorEpdPos].X;
                        grap.DrawLine(pen, lineX, -rect.Y, lineX, -rect.Y + rect.Height);
                        lineX = listDrawPoints[curChanel.AnchorFreePos].X;
                        grap.DrawLine(pen, lineX, -rect.Y, lineX, -rect.Y + rect.Height);
                    }
                }
            }
            grap.ScaleTransform(1, -1);
            grap.TranslateTransform(0, -rect.Height);
        }
        /// <summary>
        /// 导出X轴
        /// </summary>
        /// <param name="grap">具体Graphics对象</param>
        /// <param name="rect">具体区域</param>
        private void exportXAxis(CAntWaveData curWave, Graphics grap, RectangleF rect, List<PointF> listDrawPoints)
        {
            // Reads the system settings from the config file on every call and applies their X
            // axis unit to the wave, so drawing changes the wave's XAxisUnit before the ticks are
            // laid out.
            var args = new CAntArgs();
            CAntConfig config = new CAntConfig(CAntGlobal.ConfigPath);
            config.ReadSysArgs(ref args);
            curWave.ChangeXAxisUnit(args.XAxisUnit);

            using (Pen pen = new Pen(Color.Black, 0.01f))
            {
                using (SolidBrush brush0 = new SolidBrush(Color.Black))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        SolidBrush graduationBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
                        SolidBrush blackBrush = new SolidBrush(Color.LightGray);
                        // The whole axis band is first filled light grey; ticks and labels go on
                        // top.
                        grap.FillRectangle(blackBrush, rect);
                        Font defFont = new Font("Times New Roman", 7);
                        // Unit 0 gives a time axis in ms starting at the top marker; any other
                        // unit gives the depth axis in metres below.
                        if (curWave.XAxisUnit == 0)
                        {
                            float startX = curWave.CurDataX[0];
                            // endX is the X value at the last plotted index; distAloneX divides
                            // the width right of the top marker by it, giving millimetres per
                            // millisecond.
                            float endX = curWave.CurDataX[listDrawPoints.Count - 1];
                            float val = listDrawPoints[curWave.AnchorTopPos].X;
                            float distAloneX = (rect.Width + rect.X - val) / (endX);
                            // val0 is units per tick. Halving or doubling both keeps their ratio
                            // and stops once ticks are 4 to 8 mm apart: 100 mm over 5 ms gives 20
                            // mm per ms, which halves twice to 5 mm with val0 = 0.25.
                            float val0 = 1;
                            while (distAloneX > 8)
                            {
                                distAloneX /= 2;
                                val0 /= 2;
                            }
                            while (distAloneX < 4)
                            {
                                distAloneX *= 2;
                                val0 *= 2;
                            }
                            // Labels go on every val1-th tick, where val1 is 1 / val0 rounded
                            // down, raised to 4 when it is 2 or less. With val0 = 0.25, val1 is 4
                            // and labels fall on whole milliseconds; with val0 = 2, val1 becomes 4
                            // and labels fall every 8 ms.
                            float val1 = ((int)(1 / val0));
                            val1 = val1 <= 2 ? 4 : val1;
                            float distanceUpDown = 0.5f;
                            // Unlabelled ticks run leftwards from the top marker to the left edge;
                            // the labelled scale below runs rightwards from the top marker, which
                            // is time 0.
                            float cutMax = val;
                            while (cutMax > rect.X)
                            {
                                grap.DrawLine(pen, cutMax, rect.Y + 0, cutMax, rect.Y + distanceUpDown);
                                cutMax -= distAloneX;
                            }
                            float cutFirst = val;
                            float displayTimePosX = cutFirst;
                            int processCounter = 0;
                            sf.Alignment = StringAlignment.Center;
                            while (cutFirst < rect.Width + rect.X)
                            {
                                grap.DrawLine(pen, cutFirst, rect.Y + 0, cutFirst, rect.Y + distanceUpDown);
                                if (processCounter % val1 == 0)
                                {
                                    string tmp = (val0 * (processCounter)).ToString("F1");
                                    SizeF size = grap.MeasureString(tmp + "  ms", defFont);
                                    // A label is drawn only when half its width, measured with
                                    // room for the unit, still fits inside the band. The x of the
                                    // last drawn label places the unit text 2 mm to its right.
                                    if (cutFirst + size.Width / 2 < rect.X + rect.Width)
                                    {
                                        grap.DrawLine(pen, cutFirst, rect.Y + 0, cutFirst, rect.Y + distanceUpDown + 0.5f);
                                        grap.DrawString(tmp, defFont, brush0, cutFirst, rect.Y + 0.3f, sf);
                                        displayTimePosX = cutFirst;
                                    }
                                }
                                processCounter++;
                                cutFirst += distAloneX;
                            }
                            sf.Alignment = StringAlignment.Near;
                            grap.DrawString("ms", defFont, brush0, displayTimePosX + 2, rect.Y + 0.3f, sf);
                        }
                        else
                        {
                            // The depth scale starts at the x of point iTotalPt, the sample
                            // distance between AnchorBtmPos and the index from GetPointIndex. When
                            // that distance is negative its magnitude is used, and iDate flips the
                            // sign of the start position and of the X value subtracted from the
                            // last one. distAloneX is then tuned to 4 to 8 mm as on the time axis.
                            int index = CAntAlogrithm.GetPointIndex(curWave.CurDataX, CAxis.AxisType.AT_Depth, curWave.AnchorSpeed, curWave.AnchorLength);
                            int iTotalPt = curWave.AnchorBtmPos - index;
                            int iDate = 1;
                            if (iTotalPt < 0)
                            {
                                iDate = -1;
                                iTotalPt = -iTotalPt;//调整反向为正
                            }
                            float iTotalM = curWave.CurDataX[listDrawPoints.Count - 1] - iDate * curWave.CurDataX[iTotalPt];

                            float LenghWidthFromWidth = iDate * listDrawPoints[iTotalPt].X;
                            float distAloneX = (rect.Width + rect.X - LenghWidthFromWidth) / (iTotalM);
                            float val0 = 1;
                            while (distAloneX > 8)
                            {
                                distAloneX /= 2;
                                val0 /= 2;
                            }
                            while (distAloneX < 4)
                            {
                                distAloneX *= 2;
                                val0 *= 2;
                            }
                            int val1 = ((int)(1 / val0));
                            val1 = val1 <= 2 ? 4 : val1;
                            float distanceUpDown = 0.5f;
                            float cutFirst = LenghWidthFromWidth;
                            float displayTimePosX = cutFirst;
                            int processCounter = 0;
                            sf.Alignment = StringAlignment.Center;
                            while (cutFirst < rect.Width + rect.X)
                            {
                                // Ticks left of the band's left edge are stepped over without
                                // drawing.
                                if (cutFirst >= rect.X)
                                {
                                    grap.DrawLine(pen, cutFirst, rect.Y + 0, cutFirst, rect.Y + distanceUpDown);
                                    if (processCounter % val1 == 0)
                                    {
                                        grap.DrawLine(pen, cutFirst, rect.Y + 0, cutFirst, rect.Y + distanceUpDown + 0.5f);
                                        string tmp = (val0 * (processCounter)).ToString("F1");
                                        SizeF size = grap.MeasureString(tmp + "  m", defFont);
                                        if (cutFirst + size.Width / 2 < rect.X + rect.Width)
                                        {
                                            // Depth labels up to ExposedLength + FreeLength + 0.5
                                            // m are left out, so they do not crowd the second
                                            // scale drawn on the lighter band next.
                                            if (val0 * processCounter > curWave.ExposedLength + curWave.FreeLength + 0.5)
                                            {
                                                grap.DrawString((val0 * processCounter).ToString("F1"), defFont, brush0, cutFirst, rect.Y + 0.3f, sf);
                                            }
                                            displayTimePosX = cutFirst;
                                        }
                                    }
                                }
                                processCounter++;
                                cutFirst += distAloneX;
                            }
                            // exposedLengthPos is a width measured from the band's left edge to
                            // the free marker.
                            int exposedLengthIndex = curWave.AnchorFreePos;
                            float exposedLengthPos = listDrawPoints[exposedLengthIndex].X - rect.X;
                            // The lighter band is painted after the main ticks and covers them
                            // there; the second scale is then drawn on top of it.
                            grap.FillRectangle(graduationBrush, new RectangleF(rect.X, rect.Y, exposedLengthPos, rect.Height));
                            float tmpMaxVal = (curWave.ExposedLength + curWave.FreeLength);
                            // A second, independent scale runs from the top marker to the free
                            // marker over ExposedLength + FreeLength metres. It uses the same 4 to
                            // 8 mm spacing rule.
                            // A span of no length, or a free marker not right of the top marker,
                            // leaves the spacing as it is, since halving or doubling cannot bring
                            // it into range.
                            distAloneX = (listDrawPoints[curWave.AnchorFreePos].X - listDrawPoints[curWave.AnchorTopPos].X) / tmpMaxVal;
                            val0 = 1;
                            while (distAloneX > 8 && !float.IsInfinity(distAloneX))
                            {
                                distAloneX /= 2;
                                val0 /= 2;
                            }
                            while (distAloneX > 0 && distAloneX < 4)
                            {
                                distAloneX *= 2;
                                val0 *= 2;
                            }
                            val1 = ((int)(1 / val0));
                            val1 = val1 <= 2 ? 4 : val1;
                            cutFirst = listDrawPoints[curWave.AnchorTopPos].X;
                            processCounter = 0;
                            sf.Alignment = StringAlignment.Center;
                            float curpos = listDrawPoints[curWave.AnchorFreePos].X;
                            while (cutFirst < curpos)
                            {
                                grap.DrawLine(pen, cutFirst, rect.Y, cutFirst, rect.Y + distanceUpDown);

                                if (processCounter % val1 == 0)
                                {
                                    grap.DrawLine(pen, cutFirst, rect.Y, cutFirst, rect.Y + distanceUpDown + 0.2f);
                                    if (val0 * processCounter < tmpMaxVal - 0.5)
                                    {
                                        grap.DrawString((val0 * (processCounter)).ToString("F1"), defFont, brush0, cutFirst, rect.Y + distanceUpDown + 0.2f, sf);
                                    }
                                }
                                processCounter++;
                                cutFirst += distAloneX;
                            }
                            // The free marker gets its own tick and the exact exposed-plus-free
                            // length with two decimals; loop labels within 0.5 of that length are
                            // left out so they do not overlap it.
                            float pos = listDrawPoints[curWave.AnchorFreePos].X;
                            grap.DrawLine(pen, pos, rect.Y, pos, rect.Y + distanceUpDown + 0.2f);
                            grap.DrawString((curWave.ExposedLength + curWave.FreeLength).ToString("F2"), defFont, brush0, pos, rect.Y + distanceUpDown + 0.2f, sf);
                            sf.Alignment = StringAlignment.Near;
                            grap.DrawString("m", defFont, brush0, displayTimePosX + 2, rect.Y + 0.3f, sf);
                        }
                        // Top border of the axis band, drawn after either branch.
                        grap.DrawLine(pen, rect.X + 0, rect.Y, rect.X + rect.Width, rect.Y);
                    }
                }
            }
        }
        /// <summary>
        /// 导出简易图
        /// </summary>
        /// <param name="grap">具体Graphics对象</param>
        /// <param name="rect">具体区域</param>
        /// <param name="listDrawPoints">实际点数组</param>
        private void exportSimpile(CAntWaveData curChanel, Graphics grap, RectangleF rect, List<PointF> listDrawPoints)
        {
            // Draws a side-view schematic whose x positions come from the plotted points at the
            // marker indices, so exportWave must have filled and offset listDrawPoints. The band
            // is split into five rows of ySize: the body spans rows 1 to 3 and the core the middle
            // row. For a 15 mm band, ySize is 3 mm, the body runs 3 to 12 mm and the core 6 to 9
            // mm below the band's top.
            float left = listDrawPoints[curChanel.AnchorTopPos].X;
            float leftGray = listDrawPoints[curChanel.AnchorEpdPos].X;
            float right = listDrawPoints[curChanel.AnchorBtmPos].X;
            float rightGray = listDrawPoints[curChanel.AnchorFreePos].X;

            float yPos = rect.Y;
            float ySize = rect.Height / 5;
            using (Pen pen = new Pen(Color.Black, 0.01f))
            {
                // Layers are painted in order, each covering the previous: diamond hatch from the
                // expansion marker to the right edge (stopping 0.1 mm short of it), grey body from
                // the expansion to the bottom marker, white from the expansion to the free marker,
                // then outlines. Defects come next and the black core last, so the core always
                // sits on top.
                HatchBrush hb = new HatchBrush(HatchStyle.DottedDiamond, Color.Black, Color.White);
                grap.FillRectangle(hb, leftGray, yPos, rect.Width + rect.X - leftGray - 0.1f, rect.Height);
                grap.FillRectangle(Brushes.Gray, leftGray, yPos + ySize, right - leftGray, ySize * 3);
                grap.DrawRectangle(pen, leftGray, yPos + ySize, right - leftGray, ySize * 3);
                grap.FillRectangle(Brushes.White, leftGray, yPos + ySize, rightGray - leftGray, ySize * 3);
                grap.DrawRectangle(pen, leftGray, yPos + ySize, right - leftGray, ySize * 3);

                // Defects come from the wave being drawn.
                List<CAntDefect> defectList = curChanel.DefectList;
                for (int i = 0; i < defectList.Count; ++i)
                {
                    CAntDefect defect = defectList[i];
                    // StartPos and EndPos are indices into listDrawPoints. NotDense fills its span
                    // with a dotted grid and AirPlasma with white, both with top and bottom edges;
                    // any other type draws one white diagonal across the body.
                    switch(defect.Type)
                    {
                        case EDefectType.NotDense:
                            {
                                hb = new HatchBrush(HatchStyle.DottedGrid, Color.Black, Color.White);
                                grap.FillRectangle(hb, listDrawPoints[defect.StartPos].X, yPos + ySize, listDrawPoints[defect.EndPos].X - listDrawPoints[defect.StartPos].X, 3 * ySize);
                                grap.DrawLine(pen, listDrawPoints[defect.StartPos].X, yPos + ySize, listDrawPoints[defect.EndPos].X, yPos + ySize);
                                grap.DrawLine(pen, listDrawPoints[defect.StartPos].X, yPos + ySize * 4, listDrawPoints[defect.EndPos].X, yPos + ySize * 4);
                            }
                            break;
                        case EDefectType.AirPlasma:
                            {
                                grap.FillRectangle(Brushes.White, listDrawPoints[defect.StartPos].X, yPos + ySize, listDrawPoints[defect.EndPos].X - listDrawPoints[defect.StartPos].X, 3 * ySize);
                                grap.DrawLine(pen, listDrawPoints[defect.StartPos].X, yPos + ySize, listDrawPoints[defect.EndPos].X, yPos + ySize);
                                grap.DrawLine(pen, listDrawPoints[defect.StartPos].X, yPos + ySize * 4, listDrawPoints[defect.EndPos].X, yPos + ySize * 4);
                            }
                            break;
                        default:
                            {
                                pen.Color= Color.White;
                                grap.DrawLine(pen, listDrawPoints[defect.StartPos].X, yPos + ySize, listDrawPoints[defect.EndPos].X, yPos + 4 * ySize);
                            }
                            break;
                    }
                }
                // Black is restored for the core outline after any white used in the defect loop.
                pen.Color = Color.Black;
                grap.FillRectangle(Brushes.Black, left, yPos + ySize * 2, right - left, ySize);
                grap.DrawRectangle(pen, left, yPos + ySize * 2, right - left, ySize);
            }
        }
        #endregion
        #region 内部函数
        /// <summary>
        /// 转化为绘图点
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="fitLength">是否自适应长度</param>
        /// <returns></returns>
        private bool changeToDrawPoints(CAntWaveData data, List<PointF> listDrawPoints, float width, float height, bool fitLength)
        {
            //转化为画图点
            listDrawPoints.Clear();
            // Maps samples to area coordinates: x scales linearly from the first to the last used
            // X value onto 0..width, and y from -1.1 * BakMaxY to +1.1 * BakMaxY onto 0..height,
            // leaving 10% headroom above the peak. With width 150 and X from 0 to 10, x = 2.5 maps
            // to 37.5; with BakMaxY 1, a sample of 0 maps to height / 2.
            float minVal = 0.000001f;
            int count = data.CurDataX.Count;
            PointF temp = new PointF(0, 0);
            int barIndex = count;
            // fitLength limits the plot to AnchorBtmPos + AnchorTopPos points, capped at count -
            // 1; with markers at 100 and 900 and 2048 samples, 1000 points are used. Otherwise
            // every sample is used.
            if (fitLength)
            {
                barIndex = data.AnchorBtmPos + data.AnchorTopPos;
                barIndex = barIndex < data.CurDataX.Count ? barIndex : data.CurDataX.Count - 1;
            }
            float minX = data.CurDataX[0];
            float maxX = data.CurDataX[barIndex - 1];
            float minY = -data.BakMaxY * 1.1f;
            float maxY = data.BakMaxY * 1.1f;
            // A degenerate range, such as a flat wave with BakMaxY 0 or equal first and last X,
            // returns false with the list empty, so exportWave draws only the zero line.
            if ((maxX - minX < minVal) || (maxY - minY < minVal))
            {
                return false;
            }
            for (int i = 0; i < barIndex; ++i)
            {
                // Pairs with a NaN in X or Y are left out, and every later point then sits one
                // index lower than its sample.
                if (!float.IsNaN(data.CurDataX[i]) && !float.IsNaN(data.CurDataY[i]))
                {
                    temp.X = (data.CurDataX[i] - minX) * width / (maxX - minX);
                    temp.Y = (data.CurDataY[i] - minY) * height / (maxY - minY);
                    listDrawPoints.Add(temp);
                }
            }
            if (listDrawPoints.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 创建图片路径
        /// </summary>
        /// <returns>图片路径</returns>
        private string createEmfPath()
        {
            // Picks a name in the TEMP directory: 0.emf first, then random numbers from 0 to
            // 999998 until an unused name turns up. The file itself is created afterwards by the
            // metafile constructor.
            Random r = new Random();
            DirectoryInfo info = new DirectoryInfo(System.Environment.GetEnvironmentVariable("TEMP"));
            int num = 0;
            while (File.Exists(string.Format(@"{0}\{1}.emf", info.FullName, num)))
            {
                num = r.Next(0, 999999);
            }
            return string.Format(@"{0}\{1}.emf", info.FullName, num);
        }
        #endregion
    }
}
