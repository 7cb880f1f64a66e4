/*
 * Does a licence check keyed to the network card. GetMachineId turns the first IP-enabled
 * adapter's MAC into an encrypted, reversed string. GetSerialInfo decodes a 24-character serial
 * back into a MAC, a month and a code, and accepts it only if the MAC matches this machine. Both
 * methods query WMI's Win32_NetworkAdapterConfiguration on every call.
 */
using System;
using System.Management;

namespace GALVATRA.Common
{
    public class Serial
    {
        /// <summary>
        /// 获取机器码.
        /// </summary>
        /// <returns></returns>
        public static string GetMachineId()
        {
            ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");

            ManagementObjectCollection colMObj = oMClass.GetInstances();

            foreach (ManagementObject objMO in colMObj)
            {
                if ((bool)objMO["IPEnabled"])
                {
                    char[] chars;
                    // The MAC is encrypted with DES under the key returned by DES.Decrypt("",
                    // null), and the characters are then reversed.
                    chars = DES.Encrypt(objMO["MacAddress"].ToString(), DES.Decrypt("", null)).ToCharArray();
                    Array.Reverse(chars);
                    return new string(chars);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取序列号信息.
        /// </summary>
        /// <param name="SerialId"></param>
        /// <returns></returns>
        public static SerialInfo GetSerialInfo(string SerialId)
        {
            CResult RtnInfo = new CResult();

            if (!PageValidator.IsNull(SerialId) && SerialId.Length == 24)
            {
                // Once the dashes are stripped, character 0 is a hex offset digit and characters
                // 1–2 are a hex check value. The rest must hold at least nine hex pairs, or
                // Substring throws.
                string newSerialId = SerialId.Replace("-", "");

                //验证码
                string checkcode = newSerialId.Substring(1, 2);
                //机器码迭代算法
                string checkcode2 = newSerialId.Substring(0, 1);
                string machineId = newSerialId.Substring(3);

                int iCheckCode = Convert.ToInt32(checkcode, 16);
                int iCheckCode2 = Convert.ToInt32(checkcode2, 16);
                string[] strsSerialId = new string[9];
                for (int i = 0; i < 9; i++)
                {
                    // Each pair is shifted by the offset times 16 minus the check value. Example:
                    // pair "3F" with offset "1" and check "0A" gives 63+16-10=69, written "45". A
                    // bad hex digit throws here, outside the try.
                    int n = Convert.ToInt32(machineId.Substring(i * 2, 2), 16) + iCheckCode2 * 16 - iCheckCode;
                    strsSerialId[i] = Convert.ToString(n, 16).PadLeft(2, Convert.ToChar("0"));
                }

                // Pairs 0–5 rebuild the MAC with colons so it can be compared with WMI's
                // colon-separated MacAddress.
                string InputMacAddress = strsSerialId[0] + ":" + strsSerialId[1] + ":" + strsSerialId[2] + ":" +
                                            strsSerialId[3] + ":" + strsSerialId[4] + ":" + strsSerialId[5];

                string LocalMacAddress = string.Empty;

                ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");

                ManagementObjectCollection colMObj = oMClass.GetInstances();

                foreach (ManagementObject objMO in colMObj)
                {
                    if ((bool)objMO["IPEnabled"])
                    {
                        // There is no break, so the last IP-enabled adapter wins, unlike in
                        // GetMachineId, which takes the first.
                        LocalMacAddress = objMO["MacAddress"].ToString();
                    }
                }

                // The comparison ignores case, since the decoded pairs are lowercase hex.
                if (!PageValidator.IsNull(LocalMacAddress) && InputMacAddress.ToLower() == LocalMacAddress.ToLower())
                {
                    try
                    {
                        // Pairs 6 and 7 form "yy-mm-01" text that is parsed as a date, and pair 8,
                        // uppercased, is the code; an unparsable date falls through to the catch.
                        return (new SerialInfo(strsSerialId[8].ToUpper(),
                            Convert.ToDateTime(strsSerialId[6] + "-" + strsSerialId[7] + "-01")));
                    }
                    catch
                    {
                        return (new SerialInfo("00", DateTime.Now.AddDays(-1)));
                    }
                }
            }

            // Any rejection yields code "00" and a date one day in the past.
            return (new SerialInfo("00", DateTime.Now.AddDays(-1)));
        }
    }
}
