/*
 * Holds application-wide lookup tables and constants for anchor test reports, plus small data
 * holders and an undo/redo mechanism. The static description arrays are filled from localized
 * resources, and reflushData rewrites them in place after the resources change. CCacheStack keeps
 * up to fifteen cloned snapshots of a CAntxData with its list of wave indices, newest first.
 * CAntUndoRedo pairs two such stacks so that each undo moves the current state onto the redo stack
 * and each redo moves it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IxteRel
{
    public class CAntGlobal
    {
        /// <summary>
        /// Re-reads every localized description into the existing arrays element by element instead
        /// of replacing the arrays, so any code holding a reference to one of these arrays sees the
        /// new text. Each loop runs to the length of the destination array, so each local array
        /// must have at least as many entries as its static counterpart or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public static void reflushData()
        {
            string[] lengthEvaluations =
		    {
			    Properties.Resources.String7,//"密实",// "合格",
			    Properties.Resources.String7 //"密实"//"合格"
            };
            for (int i = 0; i < LengthEvaluationDesc.Length; i++)
            {
                LengthEvaluationDesc[i] = lengthEvaluations[i];
            }

            string[] defectTypes =
		    {
			    Properties.Resources.String9,//"圆弧形缺陷",//"圆弧形",
			    Properties.Resources.String10,//"单峰状缺陷",//"单峰状",
			    Properties.Resources.String11,//"界面反射波缺陷",//"界面反射波",
			    Properties.Resources.String12//"空疏缺陷"//"空疏"
            };
            for (int i = 0; i < DefectTypeDesc.Length; i++)
            {
                DefectTypeDesc[i] = defectTypes[i];
            }

            string[] defectGrades =
		    {
			    Properties.Resources.String13,//"轻微",
			    Properties.Resources.String14,//"中等",
			    Properties.Resources.String15,//"严重",
			    Properties.Resources.String16//"轻微"
            };
            for (int i = 0; i < DefectGradeDesc.Length; i++)
            {
                DefectGradeDesc[i] = defectGrades[i];
            }

            string[] anchorTypes =
		    {
			    Properties.Resources.String17,//"拉拔型錨杆",//"拉拔型",
			    Properties.Resources.String18,//"全长预应力型锚杆",//"全长预应力型",
			    Properties.Resources.String19, //"楔头分离型锚杆",//"楔头分离型",
			    Properties.Resources.String20,//"环氧树脂锚杆",//"环氧树脂",
			    Properties.Resources.String21 //"脆性树脂胶锚杆",////"脆性树脂胶"
            };
            for (int i = 0; i < AnchorTypeDesc.Length; i++)
            {
                AnchorTypeDesc[i] = anchorTypes[i];
            }

            string[] groutingMaterials =
		    {
			    Properties.Resources.String22,//" 无 ",
			    Properties.Resources.String23,//"普通水泥浆",
			    Properties.Resources.String24,//"高分子材料",
			    Properties.Resources.String25//"树脂"
            };
            for (int i = 0; i < GroutingMaterialDesc.Length; i++)
            {
                GroutingMaterialDesc[i] = groutingMaterials[i];
            }

            string[] sampleModes =
		    {
			    Properties.Resources.String26,//"全锚索体",//"全锚索",
			    Properties.Resources.String27//"自由段及回丝弯曲段"
            };
            for (int i = 0; i < SampleModeDesc.Length; i++)
            {
                SampleModeDesc[i] = sampleModes[i];
            }
        }

        /// <summary>
        /// There are 72 points and 25.4 millimetres per inch, so Factor is millimetres per point,
        /// about 0.3528; a 12 pt size becomes about 4.23 mm.
        /// </summary>
        public static float Factor = 25.4f / 72f;  // pt to mm
        public static float Factor1 = 25.4f;
        // 配合磅与厘米 Pt(磅)*0.035273888888889(magic number)=cm
        public static float Factor2 = 72f;       // unit = pt   圆点像素单位
        /// <summary>
        /// Factor3 is a rounded form of Factor.
        /// </summary>
        public static float Factor3 = 0.352778f;   // unit : mm/pt
        /// <summary>
        /// Inverse of Factor, about 2.835 points per millimetre; setPageMargin uses it, so a 20 mm
        /// margin becomes about 56.7 pt.
        /// </summary>
        public static float Factor4 = 72f / 25.4f;   // unit : pt/mm  
        public static float Factor5 =96f;    // unit   影响大概有20-30 
        public static float Factor6 = 0.2645f;  // A4 acroba unit  px ->mm 
        public static float Factor7 = 4f / 3f; 
        public static float Factor8 = 3f / 4f; 
        public static float DpiX = 96f;  

        /// <summary>
        /// CompactnessGradeDesc and AnchoringGradeDesc are fixed letters and numerals, not
        /// resources, so reflushData leaves them untouched.
        /// </summary>
        public static string[] CompactnessGradeDesc = { "A", "B", "C", "D" };
        /// <summary>
        /// These initializers load the same resources as reflushData, so the arrays are usable
        /// before it is first called; both places must list the same entries in the same order.
        /// </summary>
        public static string[] LengthEvaluationDesc =       // 计算的密实度不同之处
        {
            Properties.Resources.String7, //"密实",// "合格",
            Properties.Resources.String7  //"密实"//"合格"
        };
        public static string[] AnchoringGradeDesc = { "I", "II", "III", "IV" };
        public static string[] DefectTypeDesc = 
        {
            Properties.Resources.String9,//"圆弧形缺陷",//"圆弧形",
            Properties.Resources.String10,//"单峰状缺陷",//"单峰状",
            Properties.Resources.String11,//"界面反射波缺陷",//"界面反射波",
            Properties.Resources.String12//"空疏缺陷"//"空疏"
        };
        public static string[] DefectGradeDesc =
        {
            Properties.Resources.String13,//"轻微",
            Properties.Resources.String14,//"中等",
            Properties.Resources.String15,//"严重",
            Properties.Resources.String16//"轻微"
        };
        public static string[] AnchorTypeDesc =
        {
            Properties.Resources.String17,//"拉拔型錨杆",//"拉拔型",
            Properties.Resources.String18,//"全长预应力型锚杆",//"全长预应力型",
            Properties.Resources.String19, //"楔头分离型锚杆",//"楔头分离型",
            Properties.Resources.String20,//"环氧树脂锚杆",//"环氧树脂",
            Properties.Resources.String21 //"脆性树脂胶锚杆",////"脆性树脂胶"
        };
        public static string[] GroutingMaterialDesc =
        {
            Properties.Resources.String22,//" 无 ",
            Properties.Resources.String23,//"普通水泥浆",
            Properties.Resources.String24,//"高分子材料",
            Properties.Resources.String25//"树脂"
        };
        public static string[] SampleModeDesc =
        {
            Properties.Resources.String26,//"全锚索体",//"全锚索",
            Properties.Resources.String27//"自由段及回丝弯曲段"
        };

        /// <summary>
        /// Only the first entry is localized, and reflushData does not refresh this array, so that
        /// entry keeps the text loaded when the class was first initialized.
        /// </summary>
        public static string[] GroutingLabelDesc =
        {
            Properties.Resources.String28,//" 无 ",
           "M2.5",
           "M3",
           "M5",
           "M7.5",
           "M10",
           "M12.5",
           "M15",
           "M20",
            "M25",
            "M30",
            "M40"
        };
        /// <summary>
        /// Paths are built by appending to the application base directory once, when the class is
        /// first used.
        /// </summary>
        public static string AnchorLayoutPath = AppDomain.CurrentDomain.BaseDirectory + "Layouts\\Single\\";
        public static string ProjectLayoutPath = AppDomain.CurrentDomain.BaseDirectory + "Layouts\\Project\\";
        public static string SummaryLayoutPath = AppDomain.CurrentDomain.BaseDirectory + "Layouts\\Summary\\";
        public static string ConfigPath = AppDomain.CurrentDomain.BaseDirectory + "ArgsConfig.cfg";
        public static string RecentFilePath = AppDomain.CurrentDomain.BaseDirectory + "recentFiles.ini";
    }

    //缺陷类，包括缺陷类型、等级、长度以及与坐标的对应关系
    [Serializable]
    public class CAntDefect
    {
        /// <summary>
        /// A defect span is recorded three ways, as integer positions, float X coordinates and
        /// float distances; nothing here keeps the pairs consistent, so code that moves one pair
        /// must update the others.
        /// </summary>
        public EDefectType Type;
        public EDefectGrade Grade;
        //缺陷位置
        public int StartPos;
        public int EndPos;
        public float StartX;
        public float EndX;
        public float StartDis;
        public float EndDis;
        public string Desc = "";//分析缺陷的原因
        /// <summary>
        /// Leaves Type and Grade at the zero value of their enums.
        /// </summary>
        public CAntDefect() { }

        public CAntDefect(EDefectType type, EDefectGrade grade)
        {
            Type = type;
            Grade = grade;
        }
    }

    public class CTagInfo
    {
        /// <summary>
        /// FileName is derived once in the constructor by dropping directory and extension, e.g.
        /// "D:\data\a12.dat" gives "a12"; it is not updated if PathName is reassigned later.
        /// </summary>
        public string PathName;
        public string FileName;
        public bool Interpretated;

        public CTagInfo(string path, bool interpretated)
        {
            PathName = path;
            FileName = Path.GetFileNameWithoutExtension(path);
            Interpretated = interpretated;
        }

    }

    public class CAntPointInfo
    {
        /// <summary>
        /// Only X is set by the constructor; every other field stays zero until the caller fills
        /// it.
        /// </summary>
        public float X;
        public float Y;
        public int PosIndex;
        public int WaveCount;
        public int ExpandMultiple;
        public int ExpMultiple;
        public float SampleInterval;
        public float Amp;
        public float SampleTime;
        public float Length;
        public float Speed;
        public float CurFreq;
        public float FreqDiff;
        public float LenDiff;

        public CAntPointInfo(float x)
        {
            X = x;
        }


    }

    //undo/redo栈
    public class CCacheStack
    {
        /// <summary>
        /// _dataCacheList and _curPageWave are parallel lists: entry i of one belongs with entry i
        /// of the other, index 0 is the newest, and every method changes both together to keep them
        /// aligned.
        /// </summary>
        List<CAntxData> _dataCacheList = new List<CAntxData>();
        List<List<int>> _curPageWave = new List<List<int>>();
        int _maxLength = 15;

        public void Push(CAntxData data, List<int> list)
        {   //栈顶的主存储快照用来简单的插入
            // Stores the results of CAntAlogrithm.Clone rather than the caller's objects,
            // inserting at the front so the newest snapshot is at index 0.
            _dataCacheList.Insert(0, CAntAlogrithm.Clone(data));

            _curPageWave.Insert(0, CAntAlogrithm.Clone(list));

            // Each push adds one entry, so at most one needs trimming: with 15 stored, the 16th
            // push makes 16 entries and the oldest, now at index 15, is removed.
            if (_dataCacheList.Count > _maxLength)
            {
                _dataCacheList.RemoveAt(_maxLength);
                _curPageWave.RemoveAt(_maxLength);
            }
        }

        // 这个是弹栈
        public CAntxData Pop(ref List<int> list)
        {
            // On an empty stack this returns null and leaves the caller's list unchanged.
            if (_dataCacheList.Count == 0) return null;
            // The returned data and list are clones of the stored entries, taken before those
            // entries are removed.
            CAntxData data = CAntAlogrithm.Clone(_dataCacheList[0]);

            list = CAntAlogrithm.Clone(_curPageWave[0]);

            _dataCacheList.RemoveAt(0);
            _curPageWave.RemoveAt(0);
            return data;
        }

        // 栈长
        public int Count()
        {
            return _dataCacheList.Count;
        }

        // 清空栈
        public void Clear()
        {
            _dataCacheList.Clear();
            _curPageWave.Clear();
        }
    }

    public class CAntUndoRedo
    {
        public CCacheStack UndoStack = new CCacheStack();
        public CCacheStack RedoStack = new CCacheStack();

        public void Undo(ref CAntxData data, ref List<int> list)
        {   // 对于空指针 即对无数据和指针对象  以及撤回栈为空
            // Nothing happens when there is no current data or nothing to undo, so the redo stack
            // is not touched in either case.
            if (data == null || UndoStack.Count() == 0)
                return;

            // The current state goes onto the redo stack before being replaced, so a following
            // Redo can restore it; the snapshots Undo restores come from UndoStack.Push calls made
            // before each edit, or from Redo.
            RedoStack.Push(data, list);
            // 撤回到最后的删除点之前
            data = UndoStack.Pop(ref list);
        }

        public void Redo(ref CAntxData data, ref List<int> list)
        {
            if (data == null || RedoStack.Count() == 0)
                return;

            // Mirrors Undo: the current state goes back onto the undo stack, which drops its
            // oldest snapshot if fifteen are already stored.
            UndoStack.Push(data, list);
            //大于cachelist的长度则删除并且放置到Cachelist头
            data = RedoStack.Pop(ref list);
        }

        public void Clear()
        {
            UndoStack.Clear();
            RedoStack.Clear();
        }
    }

}
