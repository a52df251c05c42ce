/*
 * Downloads one FileBean from the update server into the temp folder and reports byte progress
 * through CurSize and TotalSize. DownLoad resets the counters, builds the URL and picks a path:
 * files up to PER_PART bytes are fetched with one plain request, larger ones are split into byte
 * ranges fetched concurrently through an async delegate, collected in _partData by their callbacks
 * and reassembled. Either way the bytes are kept only if their MD5 equals the entry's Md5, and a
 * multi-part attempt that fails falls back to the single-request path, which may itself retry once
 * before throwing.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;

namespace Renrafen.AutoRepair.Upgrade
{
    class DownloadFile:BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Bytes received for the current file; range workers add to it from their own threads,
        /// while the single request overwrites it with its offset.
        /// </summary>
        protected long _curSize;
        protected long _totalSize;
        /// <summary>
        /// 下载包含的文件块数
        /// </summary>
        private int _partCount;
        /// <summary>
        /// Cleared by a callback once every part has reported; the wait loops in
        /// DownloadUseMultiThread also stop when it is false.
        /// </summary>
        private bool _inDownload;
        /// <summary>
        /// Range requests in flight; raised before each BeginInvoke and lowered at the end of every
        /// callback.
        /// </summary>
        private int _threadCount;
        private const int PER_PART = 204800;
        /// <summary>
        /// Finished parts keyed by their 1-based index, written under a lock by the callbacks and
        /// read by the dispatching thread.
        /// </summary>
        private Dictionary<int, FileDataPart> _partData = new Dictionary<int, FileDataPart>();
        /// <summary>
        /// Allows one retry of the single-request download; it is never set back to true, so only
        /// the first failure handled by this instance is retried.
        /// </summary>
        private bool _firstDownload = true;
        public DownloadFile()
        { }

        public long CurSize
        {
            get { return _curSize; }
        }

        public long TotalSize
        {
            get { return _totalSize; }
        }

        /// <summary>
        /// Joins base and path with exactly one slash, e.g. base "srv/" and path "/a/b.dll" give
        /// "srv/a/b.dll"; an empty path requests the base itself, and an empty base throws
        /// ArgumentNullException.
        /// </summary>
        private string GetRequestUrl(string filePath, string domainName)
        {
            if (string.IsNullOrEmpty(domainName))
            {
                throw new ArgumentNullException("DomainName", "域名不能为空");
            }
            string request = null;
            if(!string.IsNullOrEmpty(filePath))
            {
                request = domainName.TrimEnd('/') + "/" + filePath.TrimStart('/');
            }
            else
            {
                request = domainName;
            }
            return request;
        }

        #region 多线程下载
        #region UseMultiThread
        private void DownloadUseMultiThread(FileBean file, string url)
        {
            _partData.Clear();
            // A trailing remainder under 10240 bytes is folded into the last full part instead of
            // becoming its own request: 419840 bytes (two parts plus 10240) give 3 parts, 414720
            // bytes (two parts plus 5120) give 2.
            if (file.Size % PER_PART >= 10240)
            {
                _partCount = (int)(file.Size / PER_PART) + 1;
            }
            else
            {
                _partCount = (int)(file.Size / PER_PART);
            }
            // Covers files under 10240 bytes, for which the division yields no parts.
            if (_partCount <= 0)
            {
                _partCount = 1;
            }
            int from = 0;
            int to = 0;
            this._curSize = 0;
            this._threadCount = 0;
            this._inDownload = true;
            for (int i = 0; i < _partCount; i++)
            {
                from = i * PER_PART;
                // A part takes the fixed PER_PART size only if at least 10240 bytes would remain
                // after it, otherwise it runs to the last byte, matching the folding above: for
                // 414720 bytes part 2 spans 204800 to 414719.
                if (file.Size >= from + PER_PART + 10240)
                {
                    to = from + PER_PART - 1;
                }
                else
                {
                    to = (int)file.Size - 1;
                }
                // Dispatch waits, polling each second, while more than three requests are running,
                // so at most four run at once; it stops waiting early if all parts are in or the
                // download was flagged finished.
                while (_threadCount > 3 && _partData.Count != _partCount && _inDownload)
                {
                    System.Threading.Thread.Sleep(1000);
                }
                // Counted before BeginInvoke so the callback's decrement can never run first and
                // push the count below the real number.
                System.Threading.Interlocked.Increment(ref _threadCount);
                DownloadUseMultiThreadDelegate fun = new DownloadUseMultiThreadDelegate(this.DownloadUseMultiThreadFact);
                fun.BeginInvoke(file, url, from, to, i + 1, true, new AsyncCallback(this.DownloadUseMultiThreadCallBack), fun);
            }
            // Polls once a second until every part has reported or _inDownload is cleared; the
            // loop has no limit of its own, so only each request's timeouts bound it.
            while (_partData.Count != _partCount && _inDownload)
            {
                System.Threading.Thread.Sleep(1000);
            }
            // A failed part still arrives with null Data, so the count is usually complete and it
            // is CheckAndSaveDownloadData that rejects the set and triggers the single-request
            // fallback.
            bool errorHappen = false;
            if (_partData.Count != _partCount)
            {
                errorHappen = true;
            }
            else
            {
                errorHappen = !CheckAndSaveDownloadData(file, _partData, _partCount);
            }
            if (errorHappen)
            {
                DownloadUseSingleThread(file, url);
            }
        }
        /// <summary>
        /// Copies each part's bytes into a buffer of file.Size at offsets From..To, then hands it
        /// to CheckAndSaveFile; any missing index, null Data, range outside the buffer or From not
        /// below To returns false before anything is written.
        /// </summary>
        private bool CheckAndSaveDownloadData(FileBean file, Dictionary<int, FileDataPart> partData, int partCount)
        {
            if (file == null || partData == null || partCount != partData.Count || partData.Count <= 0)
            {
                return false;
            }
            byte[] buffer = new byte[file.Size];
            FileDataPart fdp = null;
            for (int i = 1; i <= partCount; i++)//partData的下标从1开始。
            {
                if (!partData.ContainsKey(i))
                {
                    return false;
                }
                fdp = partData[i];
                if (fdp.Data == null)
                {
                    return false;
                }
                if (fdp.From < 0 || fdp.From >= fdp.To || fdp.From >= buffer.Length)
                {
                    return false;
                }
                if (fdp.To < 0 || fdp.To >= buffer.Length)
                {
                    return false;
                }
                int m = 0;
                // GetDataFromUrl returns a full-size array even when the stream ends early, so a
                // short part passes this bounds check with trailing zeros and is caught only by
                // the MD5 comparison.
                for (int j = fdp.From; j <= fdp.To; j++)
                {
                    m = j - fdp.From;
                    if (m < 0 || m >= fdp.Data.Length)
                    {
                        return false;
                    }
                    buffer[j] = fdp.Data[m];
                }
            }
            return CheckAndSaveFile(buffer, file);
        }

        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke. A thrown exception is retried once
        /// with firstExc false; whatever happens, the finally block turns a missing result into a
        /// part with null Data so the callback always gets an object to count.
        /// </summary>
        private FileDataPart DownloadUseMultiThreadFact(FileBean file, string url, int from, int to, int partIndex, bool firstExc)
        {
            FileDataPart fdp = null;
            byte[] data = null;
            try
            {
                data = GetDataFromUrl(url, from, to);
                fdp = new FileDataPart(partIndex, from, to, data, file);
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                    if (firstExc)
                    {
                        fdp = DownloadUseMultiThreadFact(file, url, from, to, partIndex, false);
                    }
                    else
                    {
                        fdp = null;
                    }
                }
                catch (Exception ex2)
                {
                    try
                    {
                        Log.WriteLog(ex2);
                    }
                    catch
                    {
                    }
                    fdp = null;
                }
            }
            finally
            {
                if (fdp == null)
                {
                    fdp = new FileDataPart(partIndex, from, to, null, file);
                }
            }
            return fdp;
        }

        private void DownloadUseMultiThreadCallBack(IAsyncResult ar)
        {
            try
            {
                // EndInvoke on the delegate passed as AsyncState returns the part built by
                // DownloadUseMultiThreadFact.
                FileDataPart ret = ((DownloadUseMultiThreadDelegate)(ar.AsyncState)).EndInvoke(ar);
                if(ret == null)
                {
                    _inDownload = false;
                }
                else
                {
                    lock (this._partData)
                    {
                        // Assigning by index means a repeated index replaces the earlier part
                        // instead of raising the count.
                        this._partData[ret.PartIndex] = ret;
                        if (_partData.Count == _partCount)
                        {
                            _inDownload = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.WriteLog(ex);
                }
                catch
                {
                }
            }
            // Runs even when EndInvoke throws, so a failed callback still frees a slot for the
            // throttle loop.
            System.Threading.Interlocked.Decrement(ref _threadCount);
        }
        /// <summary>
        /// Fetches the inclusive byte range from..to with an HTTP Range header, e.g. 204800..409599
        /// sizes the buffer to 204800 bytes; reads chunks of at most 1024 bytes, adds each to
        /// _curSize, and returns null after logging any exception.
        /// </summary>
        private byte[] GetDataFromUrl(string url, int from, int to)
        {
            System.Net.HttpWebRequest req = null;
            System.Net.HttpWebResponse resp = null;
            System.IO.Stream stream = null;
            try
            {
                req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                req.Timeout = 20000;
                req.ReadWriteTimeout = 60000;
                req.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.3; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; Chrome)";
                req.KeepAlive = false;
                req.AddRange(from, to);
                resp = (System.Net.HttpWebResponse)req.GetResponse();
                stream = resp.GetResponseStream();
                int offset = 0;
                byte[] buffer = new byte[to - from + 1];
                int readLength = 0;
                while (offset < buffer.Length)
                {
                    if (buffer.Length - offset > 1024)
                    {
                        readLength = stream.Read(buffer, offset, 1024);
                    }
                    else
                    {
                        readLength = stream.Read(buffer, offset, buffer.Length - offset);
                    }
                    if (readLength <= 0)
                    {
                        break;
                    }
                    offset += readLength;
                    this._curSize += readLength;
                }
                return buffer;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (resp != null)
                {
                    resp.Close();
                    resp = null;
                }
                if (req != null)
                {
                    req.Abort();
                }
            }
        }

        private delegate FileDataPart DownloadUseMultiThreadDelegate(FileBean file, string url, int from, int to, int partIndex, bool firstExc);
        /// <summary>
        /// One downloaded range: its 1-based index, inclusive bounds, the bytes (null when the
        /// request failed) and the file it belongs to.
        /// </summary>
        private class FileDataPart
        {
            public FileDataPart(int partIndex, int from, int to, byte[] data, FileBean file)
            {
                PartIndex = partIndex;
                Data = data;
                From = from;
                To = to;
                File = file;
            }
            public FileBean File { get; private set; }
            public byte[] Data { get; private set; }
            public int PartIndex { get; private set; }
            public int From { get; private set; }
            public int To { get; private set; }
        }
        #endregion

        #region UseSingleThread

        /// <summary>
        /// Fetches the whole file with one request into a buffer of file.Size, stopping early if
        /// the stream ends; bytes beyond Size are never read and missing ones stay zero, so the MD5
        /// check in CheckAndSaveFile decides.
        /// </summary>
        private void DownloadUseSingleThread(FileBean file, string url)
        {
            bool erorHappen = false;
            System.Net.HttpWebRequest req = null;
            System.Net.HttpWebResponse resp = null;
            System.IO.Stream stream = null;
            try
            {
                req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                req.Timeout = 20000;
                req.ReadWriteTimeout = 120000;
                req.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.3; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022; Chrome)";
                req.KeepAlive = false;
                resp = (System.Net.HttpWebResponse)req.GetResponse();
                stream = resp.GetResponseStream();
                string tempFileName = GetStoredFileFullName(file.UuidName);
                int offset = 0;
                byte[] buffer = new byte[file.Size];
                int readLength = 0;
                while (offset < buffer.Length)
                {
                    if (buffer.Length - offset > 1024)
                    {
                        readLength = stream.Read(buffer, offset, 1024);
                    }
                    else
                    {
                        readLength = stream.Read(buffer, offset, buffer.Length - offset);
                    }
                    if (readLength <= 0)
                    {
                        break;
                    }
                    offset += readLength;
                    this._curSize = offset;
                }
                if (!CheckAndSaveFile(buffer, file))
                {
                    throw new Exception("下载的修复文件不正确");
                }
            }
            catch (Exception ex)
            {
                // The first failure is logged and swallowed so the method can run again after
                // cleanup; once _firstDownload is false the exception goes to the caller.
                erorHappen = true;
                Log.WriteLog(ex);
                if (!_firstDownload)
                {
                    throw ex;
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (resp != null)
                {
                    resp.Close();
                    resp = null;
                }
                if (req != null)
                {
                    req.Abort();
                }
            }
            // The retry runs only after the finally block has released the failed request's stream
            // and response.
            if (_firstDownload && erorHappen)
            {
                _firstDownload = false;
                DownloadUseSingleThread(file, url);
            }
        }
        #endregion
        #endregion
        #region 公共
        /// <summary>
        /// Entries with no FilePath are skipped silently. Size decides the path: 204800 bytes uses
        /// one request, while 204801 goes multi-part as a single range 0..204800 covering the whole
        /// file.
        /// </summary>
        public void DownLoad(FileBean file, string domainName)
        {
            if (file == null || string.IsNullOrEmpty(file.FilePath))
            {
                return;
            }
            Initial(file);
            string url = GetRequestUrl(file.FilePath, domainName);
            if(file.Size <= PER_PART)
            {
                DownloadUseSingleThread(file, url);
                return;
            }
            DownloadUseMultiThread(file, url);
        }
        private void Initial(FileBean file)
        {
            _curSize = 0;
            _totalSize = file.Size;
        }
        /// <summary>
        /// The temp file is reset to empty before the MD5 comparison, so a mismatch leaves an empty
        /// temp file, which NeedDownload treats as not yet downloaded; on a match the bytes are
        /// written from the start of that file.
        /// </summary>
        private bool CheckAndSaveFile(byte[] bufferByte, FileBean file)
        {
            if (bufferByte == null || bufferByte.Length == 0 || file == null)
            {
                return false;
            }
            string tempFileName = GetStoredFileFullName(file.UuidName);
            string md5 = MD5Crypt.Encrypt(bufferByte);
            if (file.Md5 != md5)
            {
                return false;
            }
            try
            {
                using (System.IO.FileStream strm = new System.IO.FileStream(tempFileName, System.IO.FileMode.Open))
                {
                    strm.Write(bufferByte, 0, bufferByte.Length);
                    strm.Close();
                }
                return true;
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }
        /// <summary>
        /// Besides building the path it creates the temp folder, rejects a fileName that resolves
        /// outside it, deletes any earlier copy (logging a failed delete) and leaves an empty file
        /// in place, so every call resets the stored copy.
        /// </summary>
        private string GetStoredFileFullName(string fileName)
        {
            string tempDir = GetToolStartPath() + "temp";
            if (!System.IO.Directory.Exists(tempDir))
            {
                System.IO.Directory.CreateDirectory(tempDir);
            }
            string storedFullName = tempDir + System.IO.Path.DirectorySeparatorChar.ToString() + fileName;
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(tempDir) ? "." : tempDir).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar.ToString();
            string target = System.IO.Path.GetFullPath(storedFullName).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar.ToString();
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("文件路径超出允许的目录：" + storedFullName);
            }
            if (System.IO.File.Exists(storedFullName))
            {
                try
                {
                    System.IO.File.Delete(storedFullName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除临时文件" + storedFullName + "失败", ex);
                }
            }
            if (!System.IO.File.Exists(storedFullName))
            {
                using (System.IO.FileStream strm = System.IO.File.Create(storedFullName))
                {
                    strm.Close();
                }
            }
            return storedFullName;
        }
        #endregion
    }
}
