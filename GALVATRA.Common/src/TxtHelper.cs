/*
 * Loads a text file's lines into memory when constructed and lets callers read, find, replace,
 * insert and remove lines in that list. The file is written back only when Save is called.
 * _LineNumber is a separate counter that each mutating method keeps in step with the list. Inserts
 * past the end are clamped so they append at _LineNumber.
 */
using System;
using System.Collections;//引入集合类
using System.IO;//引入输入输出类
namespace GALVATRA.Common
{
    /// <summary>
    /// 作用：txt的读写操作
    /// </summary>
    public class TxtHelper
    {
        //获取txt的行数
        private int _LineNumber;

        public int LineNumber
        {
            get { return _LineNumber; }
        }
        //获取txt的路径
        private string _FilePath;

        public string FilePath
        {
            get { return _FilePath; }
        }
        private ArrayList fileLine;//定义一个txt内容的集合类

        //构造方法对txt进行初始化
        public TxtHelper(string FilePath)
        {
            _FilePath = FilePath;
            // Throws here if the file cannot be opened, after _FilePath is set but before the list
            // exists.
            StreamReader inTxt = new StreamReader(FilePath);//实例化一个StreamReader对象


            fileLine = new ArrayList();//实例化集合
            int count = 0;//初始化当前txt的行数
            //以行为单位读取txt所有内容存入集合类

            while (inTxt.Peek() > -1)
            {
                fileLine.Insert(count, inTxt.ReadLine());
                count++;
            }
            _LineNumber = count;//获取txt中总的行数

            inTxt.Close();//执行完关闭对象
        }

        //移除txt中一行记录，并未存盘
        public void Remove(string LineValue)
        {
            int before = fileLine.Count;
            // ArrayList.Remove deletes only the first equal entry, so the counter drops only when
            // something was actually removed.
            fileLine.Remove(LineValue);
            if (fileLine.Count < before)
            {
                _LineNumber--;
            }
        }

        //读取txt中一行记录
        public string ReadLine(int LineIndex)
        {
            // Throws ArgumentOutOfRangeException for an index outside 0 to Count-1.
            return fileLine[LineIndex].ToString();
        }

        //检查是否显示特定txt中行
        public bool CheckLine(string LineValue)
        {
            bool returnValue = false;
            for (int i = 0; i < fileLine.Count; i++)
            {
                if (fileLine[i].ToString() == LineValue)
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        //修改txt中一行记录
        public void WriteLine(int LineIndex, string LineValue)
        {
            if (LineIndex < _LineNumber)
            {
                fileLine[LineIndex] = LineValue;
            }
            else
            {
                fileLine.Insert(_LineNumber, LineValue);
                _LineNumber++;
            }
        }
        
        //修改txt中一行记录
        public void WriteLine(string oldLineValue, string newLineValue)
        {
            // Returning early on equal values keeps the fall-through below from appending a copy
            // of an unmatched value.
            if (oldLineValue == newLineValue) return;

            for (int i = 0; i < fileLine.Count; i++)
            {
                if (fileLine[i].ToString() == oldLineValue)
                {
                    fileLine[i] = newLineValue;
                    return;
                }
            }

            // No line matched, so the new value is appended at the end.
            InsertLine(newLineValue);
        }

        //增加txt中一行记录
        public void InsertLine(int LineIndex, string LineValue)
        {
            // An index equal to the count appends, and larger values are clamped to the end, so
            // either branch adds exactly one line.
            if (LineIndex <= _LineNumber)
            {
                fileLine.Insert(LineIndex, LineValue);
                _LineNumber++;
            }
            else
            {
                fileLine.Insert(_LineNumber, LineValue);
                _LineNumber++;
            }
        }

        public void InsertLine(string LineValue)
        {
            fileLine.Insert(_LineNumber, LineValue);
            _LineNumber++;
        }


        //保存txt中的所有记录
        public void Save()
        {
            // Overwrites the file with the in-memory lines, each followed by a newline, so a file
            // that lacked a trailing newline gains one.
            StreamWriter outTxt = new StreamWriter(_FilePath);//指定txt存储目录

            for (int i = 0; i < fileLine.Count; i++)
            {
                outTxt.WriteLine(fileLine[i]);//循环录入txt
            }
            outTxt.Close();//录入完成，关闭对象
        }

        //另存txt中的所有记录
        public void Save(string FilePath)
        {
            // _FilePath is left unchanged, so a later Save() still targets the originally loaded
            // file.
            StreamWriter outTxt = new StreamWriter(FilePath);//指定txt存储目录

            for (int i = 0; i < fileLine.Count; i++)
            {
                outTxt.WriteLine(fileLine[i]);//循环录入txt
            }
            outTxt.Close();//录入完成，关闭对象
        }
    }
}
