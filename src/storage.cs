using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Text;

/// <summary>
/// Computes the code for calcSystemNumber at start-up and shows it in largetext.
/// </summary>
public class storage : MonoBehaviour {

    public Text largetext;
    public string calcSystemNumber;
    static private string calcCode;

    public void main()
    {
        calcCode = Encryptor.calcCode(calcSystemNumber);
        largetext.text = calcCode;
    }

	// Use this for initialization
	void Start () {

        main();

    }
    
    public class Storage
    {

        private static string dname = "kitchencolor\\Boot";
        private static string drive_path = "";
        private static string file_name = "\\Boot.bin";
        private static string username = Environment.UserName;
        private static string path_date = "C:\\Users\\" + username + "\\cab_na\\";
        private static string file_name_date = "ssd.bin";

        /// <summary>
        /// Picks the first fixed drive other than C:\ and sets drive_path, which starts empty. Call
        /// it before isExists, getPass or setPass. If no such drive exists, the path stays
        /// relative: kitchencolor\Boot.
        /// </summary>
        public static string getDirectory()
        {
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            string DNP = string.Empty;
            foreach (DriveInfo d in allDrives)
            {
                if (d.Name != @"C:\")
                {
                    if (d.DriveType.ToString() == "Fixed")
                    {
                        DNP = d.Name;
                        break;
                    }
                }

            }

            drive_path = DNP + dname;
            return drive_path;
        }

        public static bool isExists()
        {
            return File.Exists(drive_path + file_name);
        }

        public static string getPass()
        {
            string path = drive_path + file_name;
            string result = string.Empty;
            if (File.Exists(path))
            {
                // The file holds one length-prefixed Base64 string, as written by setPass.
                BinaryReader bin = new BinaryReader(File.Open(path, FileMode.Open));
                result = Encryptor.Base64Decode(bin.ReadString());
                bin.Close();
            }

            return result;
        }

        public static void setPass(string pass)
        {
            // The date file is written only if it is absent, so the start date is kept from the
            // first setPass.
            setStartDate();
            pass = Encryptor.Base64Encode(pass);
            string[] content = { pass };
            string path = drive_path + file_name;
            // Deleting first makes sure the new string fully replaces the old file contents.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            FileStream fs = new FileStream(path, FileMode.OpenOrCreate);
            fs.Close();
            BinaryWriter bin = new BinaryWriter(File.Open(path, FileMode.OpenOrCreate));
            foreach (string br in content)
            {
                bin.Write(br);
            }
            bin.Close();
        }

        public static void setStartDate()
        {
           

            // The stored text is date,days, for example 3/1/2024,365, in the current culture's
            // short date format.
            string content = DateTime.Now.ToShortDateString() + ",365";

            if (!File.Exists(path_date + file_name_date))
            {
                Storage.setStartDate(content);
            }
        }

        public static void setStartDate(string content)
        {        
            content = Encryptor.Base64Encode(content);
            if (!Directory.Exists(path_date))
            {
                Directory.CreateDirectory(path_date);
            }
            // OpenOrCreate does not truncate the file. A shorter write can leave old bytes at the
            // end, but ReadString reads only the prefixed length.
            BinaryWriter bin = new BinaryWriter(File.Open(path_date + file_name_date, FileMode.OpenOrCreate));
            bin.Write(content);
            bin.Close();
        }

        public static string getStartDate()
        {
            string result = string.Empty;
            if (File.Exists(path_date + file_name_date))
            {
                BinaryReader bin = new BinaryReader(File.Open(path_date + file_name_date, FileMode.Open));
                result = Encryptor.Base64Decode(bin.ReadString()).Split(',')[0];
                bin.Close();
            }

            return result;
        }

        public static string getCounterDate()
        {
            string result = string.Empty;
            if (File.Exists(path_date + file_name_date))
            {
                BinaryReader bin = new BinaryReader(File.Open(path_date + file_name_date, FileMode.Open));
                // This throws if the stored text has no comma.
                result = Encryptor.Base64Decode(bin.ReadString()).Split(',')[1];
                bin.Close();
            }

            return result;
        }

        public static void setCounterDown()
        {
            // This throws if the date file is missing, because Parse gets an empty string. The
            // date is parsed with the current culture, the same one that wrote it.
            DateTime startDate = DateTime.Parse(Storage.getStartDate());
            // For example, a start ten days ago stores 355.
            int time = 365 - (DateTime.Now - startDate).Days;
            Storage.setStartDate(Storage.getStartDate() + "," + time);
        }

    }

    public class Encryptor
    {
        /// <summary>
        /// Any other character gives 1.
        /// </summary>
        static string ownerCode(string c)
        {
            if (c == "a" || c == "A")
                return "26";
            else if (c == "B" || c == "b")
                return "25";
            else if (c == "D" || c == "d")
                return "24";
            else if (c == "E" || c == "e")
                return "23";
            else if (c == "F" || c == "f")
                return "22";
            else if (c == "G" || c == "g")
                return "21";
            else if (c == "H" || c == "h")
                return "20";
            else if (c == "I" || c == "i")
                return "19";
            else if (c == "J" || c == "j")
                return "18";
            else if (c == "K" || c == "k")
                return "17";
            else if (c == "L" || c == "l")
                return "16";
            else if (c == "M" || c == "m")
                return "15";
            else if (c == "N" || c == "n")
                return "14";
            else if (c == "O" || c == "o")
                return "13";
            else if (c == "P" || c == "p")
                return "12";
            else if (c == "Q" || c == "q")
                return "11";
            else if (c == "R" || c == "r")
                return "10";
            else if (c == "S" || c == "s")
                return "9";
            else if (c == "T" || c == "t")
                return "8";
            else if (c == "V" || c == "v")
                return "7";
            else if (c == "U" || c == "u")
                return "6";
            else if (c == "W" || c == "w")
                return "5";
            else if (c == "X" || c == "x")
                return "4";
            else if (c == "Y" || c == "y")
                return "3";
            else if (c == "Z" || c == "z")
                return "2";
            else
                return "1";
        }

        /// <summary>
        /// Digits are kept, and each letter becomes its ownerCode number. The digit string is then
        /// summed in groups of five.
        /// </summary>
        public static string calcSystemNumber()
        {
            string result = string.Empty;
            foreach (char c in SystemInfo.deviceUniqueIdentifier)
            {
                if (char.IsNumber(c))
                    result += c;
                else if (char.IsLetter(c))
                    result += ownerCode(c.ToString());
            }
            int auto = 0;
            int top = 0;
            string current = string.Empty;
            foreach (char c in result)
            {
                // A group is added to top only when a sixth character arrives after it.
                if (auto == 5)
                {
                    auto = 0;
                    top += int.Parse(current);
                    current = string.Empty;
                }
                auto++;
                current += c;
            }
            return top.ToString();
        }

        /// <summary>
        /// Each character must be a digit, or int.Parse throws.
        /// </summary>
        public static string calcCode(string serialnumber)
        {
            int result = 0;
            int value;
            int value1;
            int value2;
            foreach (char c in serialnumber)
            { 
                value = int.Parse(c.ToString());
                value = value * 27;
                
                if (value < 3)
                {
                    value *= 13;
                }
                else if (value >= 3 && value < 5)
                {
                    value *= 19;
                }
                else if (value >= 5 && value < 8)
                {
                    value *= 17;
                }
                

                // For example, digit 1 becomes 27, which cubes to 19683 and adds 1019683 to the
                // result.
                value1 = value * value * value;
                value2 = 1000000 + value1;
                result += value2;
            }

            return result.ToString();
        }


        public static string Base64Encode(string text)
        {
            byte[] textAsBytes = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(textAsBytes);
        }

        public static string Base64Decode(string base64)
        {
            byte[] textAsBytes = Convert.FromBase64String(base64);
            return Encoding.UTF8.GetString(textAsBytes);
        }
    }


}
