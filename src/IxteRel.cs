using System;
using System.Windows.Forms;

namespace IxteRel
{    
	//程序文件参数结构
    [Serializable]
    public class CAntFileInfo
    {
        /// <summary>
        /// Both classes are [Serializable], so renaming, removing or retyping a field can change
        /// the saved form and break files saved earlier.
        /// </summary>
        public string FileType = "";                //文件类型
        public string FileVer = "";                 //文件版本
        public string SoftName = "";                //生成软件名称
        public string SoftVersion = "";             //生成软件版本
        public string FpgaVersion = "";             //生成设备版本(FPGA固件版本)        
    }
    //工程参数结构
    [Serializable]
    public class CAntProjInfo
    {
        public string ProjName = "";                //工程名称
        public String AnchorNo = "";                //锚杆编号
        public String AnchorStation = "";           //锚杆部位
        public String AnchorDiameter = "";          //锚杆直径
        public String Aperture = "";                //锚杆孔径
        public String GroutingTime = "";            //锚杆灌浆时间 
        public float PreAnchorLength;               //锚杆长度(m)
        public float PreExposedLength;              //外露长度(m)
        public float PreFreeLength;                 //自由段长度(m)
        public float RodSpeed;                      //杆体波速
        public float BoltSpeed;                     //锚杆波速
        /// <summary>
        /// Starts at -1 where most int fields start at 0, so -1 can mark a value not yet set.
        /// </summary>
        public int Integrate = -1;                  //锚固体波速
        public int AnchorType;                      //锚杆类型 0预应力 1普通
        public int GroutingMaterial;                //注浆材料 0水泥 1树脂
        public int GroutingLabel;                   //水泥标号 仅0、1
        /// <summary>
        /// -1 lies outside the listed codes 0 to 2, so it can mark that no sensor has been chosen
        /// yet.
        /// </summary>
        public int SensorType = -1;                 //传感器类型 0压电 1MEMS 2磁电
        /// <summary>
        /// Its meaning depends on SensorType, so it should be read together with that field.
        /// </summary>
        public float SensorArg = -1;                //特殊参数 所选传感器的增益、电压或电流
        public float SampleInterval;                //采样间隔
        /// <summary>
        /// The text box value is in thousands, so an entry of 4k is stored here as 4096.
        /// </summary>
        public int SamplePointCount;                //采样点数 位于文本框中的数据，4096=4k


        //以下参数充当新的采样点数
        public int SampleMode;                      //采样模式 0多点 1少点 2用户自定义
        public int SampleCount;                     //振次 ，即测试次数，可由用户选择
        public int ExpNum;                          //期望测到的振梢个数，作为参考，依此确定分析时最大采样点索引次数
        

        /// <summary>
        /// Stored in Hz, so the default 20000 stands for 20 kHz.
        /// </summary>
        public int LowPass = 20000;                 //低通 默认20KHz
        public int HighPass;                        //高通
        public int TriggerLevel = -1;               //触发电平
        public float DelayTime;                     //延时时间
        public string TestNormal = "";              //检测依据规范
        public string TestUnit = "";                //检测单位
        public string TestTime = "";                //检测时间
        public string Tester = "";                  //检测人
        public string BuildUnit = "";               //施工单位
        public string BuildTime = "";               //施工时间

       
    }
}
