/*
 * Collects attachment file paths for a mail message in an untyped list capped at ten entries. The
 * params overload walks its array and hands each path to the single-path Add. That Add silently
 * drops any path that File.Exists rejects, and any path that arrives once the cap is reached.
 */
using System.Collections;
using System.IO;
using System;

namespace GALVATRA.Common
{
    public class MailAttachments
    {
        const int MaxAttachmentNum = 10;
        IList _Attachments;
        public MailAttachments()
        {
            _Attachments = new ArrayList();
        }

        public string this[int index]
        {
            get
            {
                return (string)_Attachments[index];
            }
        }

        public void Add(params string[] filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException("非法的附件");
            }

            for (int i = 0; i < filePath.Length; i++)
            {
                Add(filePath[i]);
            }
        }

        public void Add(string filePath)
        {
            if (File.Exists(filePath))
            {
                // An eleventh path is ignored without an exception, so callers can compare Count
                // before and after adding.
                if (_Attachments.Count < MaxAttachmentNum)
                {
                    _Attachments.Add(filePath);
                }
            }
        }

        public void Clear()
        {
            _Attachments.Clear();
        }

        public int Count
        {
            get
            {
                return _Attachments.Count;
            }
        }
    }

}
