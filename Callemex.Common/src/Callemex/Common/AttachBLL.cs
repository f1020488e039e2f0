/*
 * Provides attachment operations by handing them to an IAttach implementation that is loaded when
 * the object is constructed. Save and lookup calls check their arguments first and then delegate.
 * Delete first finds the stored record, resolves its file location for the current frame type,
 * removes the file, and then deletes the record through the implementation.
 */
using System;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Common
{
    public class AttachBLL : BaseBLL
    {
        /// <summary>
        /// Loaded in the constructor; every public method except Release delegates to it, and
        /// Release clears it.
        /// </summary>
        private IAttach attachProcessor;
        public AttachBLL()
        {
            string componentName = "Callemex.Common.dll";
            string packageName = "Callemex.Common.Attach";
            // Resolves the implementation at runtime from the named component and type, so this
            // class depends only on the IAttach contract; an object that does not implement
            // IAttach makes the cast throw.
            attachProcessor = (IAttach)Factory.CreateObject(componentName, packageName, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 保存附件信息
        /// </summary>
        /// <param name="msAttach"></param>
        /// <returns></returns>
        public MsResult SaveAttachData(MsAttach msAttach)
        {
         
            MsResult msResult=new MsResult();
            // A null argument is answered here with result code -999 and never reaches the
            // processor.
            if (null == msAttach)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            return attachProcessor.SaveAttachData(msAttach);
        }

        /// <summary>
        /// 获取附件
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsAttach> GetAttaches(MsAttach msQuery)
        {
            return attachProcessor.GetAttaches(msQuery);
        }

        /// <summary>
        /// 根据附件Id获取附件对象
        /// </summary>
        /// <param name="recId">附件Id</param>
        /// <returns></returns>
        public MsAttach GetAttachObject(string recId)
        {
            MsAttach msAttach = null;
            // A null or empty id returns null without querying the processor.
            if (string.IsNullOrEmpty(recId))
                return msAttach;
            msAttach = attachProcessor.GetAttachObject(recId);
            return msAttach;
        }

        /// <summary>
        /// 根据附件Id删除
        /// </summary>
        /// <param name="attachRecId">附件id</param>
        /// <returns></returns>
        public MsResult DeleteAttach(string attachRecId)
        {
            MsResult msResult = new MsResult();
            // The record must be read before anything is deleted, because the file's location
            // comes from its folder path.
            MsAttach msObject = GetAttachObject(attachRecId);
            string path = GetAttachPath(msObject);
            try
            {
                // The existence check lets a record be deleted even when its file is already gone.
                // The file goes first, so if the file delete throws, the record deletion is
                // skipped.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
                msResult = attachProcessor.DeleteAttach(attachRecId);
            }
            catch (Exception ex)
            {
                // An exception from the file delete or from the processor replaces the result with
                // code -990 and the exception message.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Appends the record's folder path to a base path with no separator added, so a base
        /// "/app" and a folder "/files/a.pdf" give "/app/files/a.pdf". In BS mode that combined
        /// path is then mapped to a physical path.
        /// </summary>
        private string GetAttachPath(MsAttach msAttach)
        {
            string frameType = Utils.Common.FrameType;
            string localPath = string.Empty;
            if (frameType == "BS")
            {
                localPath = RequestContext.GetRelativelyPath();
            }
            else
            {
                localPath = Utils.Common.SysRootPath();
            }
            string folderInfo = msAttach.folderPath;
            string fileName = msAttach.fileName;
            string fullFileName = localPath + folderInfo;
            string fullPath = string.Empty;
            if (frameType == "BS")
            {
                // Uses HttpContext.Current, so this branch needs an active web request.
                fullPath = System.Web.HttpContext.Current.Server.MapPath(fullFileName);
            }
            else
            {
                fullPath = fullFileName;
            }
            return fullPath;
        }

        /// <summary>
        /// Drops the processor reference, so any later call on this object would dereference null.
        /// </summary>
        public void Release()
        {
            attachProcessor = null;
        }
    }
}
