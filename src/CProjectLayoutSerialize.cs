/*
 * Saves and loads a CANTProjectLayout with BinaryFormatter. The file path is
 * CAntGlobal.ProjectLayoutPath with fname appended directly, so no separator is added between
 * them.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace IxteRel
{
    public class CProjectLayoutSerialize
    {
        /// <summary>
        /// Any exception yields false with layout null. A file holding another type gives null but
        /// still returns true.
        /// </summary>
        public static bool ReadLayout(out CANTProjectLayout layout, string fname)
        {
            string layoutname = CAntGlobal.ProjectLayoutPath + fname;
            try
            {
                IFormatter formatter = new BinaryFormatter();
                using (Stream fs = new FileStream(layoutname, FileMode.Open, FileAccess.Read))
                {
                    layout = formatter.Deserialize(fs) as CANTProjectLayout;
                }
            }
            catch (Exception)
            {
                layout = null;
                return false;
            }
            return true;
        }

        public static bool SaveLayout(CANTProjectLayout layout, string fname)
        {
            string layoutname = CAntGlobal.ProjectLayoutPath + fname;
            try
            {
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create replaces an existing file, and any failure returns false.
                using (Stream streams = new FileStream(layoutname, FileMode.Create, FileAccess.Write))
                {
                    formatter.Serialize(streams, layout);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
