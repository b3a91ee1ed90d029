/*
 * Saves and loads a CANTSingleLayout with BinaryFormatter. The file path is
 * CAntGlobal.AnchorLayoutPath with fname appended directly, so fname must supply any separator the
 * prefix lacks. Both methods catch every exception and return false.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System;

namespace IxteRel {
	public class CSingleLayoutSerialize {

		public static bool ReadLayout(out CANTSingleLayout layout, string fname) {
			string fpath = CAntGlobal.AnchorLayoutPath + fname;

			try {
				IFormatter bf = new BinaryFormatter();
				using (FileStream fs = new FileStream(fpath, FileMode.Open, FileAccess.Read)) {
					// The as cast turns a stream holding another type into null, and the method
					// still returns true in that case.
					layout = bf.Deserialize(fs) as CANTSingleLayout;
				}
			} catch (System.Exception) {
				layout = null;
				return false;
			}

			return true;
		}

		public static bool SaveLayout(CANTSingleLayout layout, string fname) {
			string fpath = CAntGlobal.AnchorLayoutPath + fname;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // FileMode.Create replaces an existing file with the same name.
                using (FileStream fs = new FileStream(fpath, FileMode.Create, FileAccess.Write))
                {
                    bf.Serialize(fs, layout);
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
