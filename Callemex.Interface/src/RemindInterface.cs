/*
 * Exposes message and mail sending by forwarding each call unchanged to one SendMessageBLL
 * instance and returning its MsResult directly. No other state is kept, and no call order is
 * required.
 */
using System.Collections.Generic;
using Callemex.Message;
using Callemex.MMS;

namespace Callemex.Interface
{
    public class RemindInterface
    {
        /// <summary>
        /// Created with each RemindInterface object and shared by every method below.
        /// </summary>
        private SendMessageBLL remindbll = new SendMessageBLL();

        /// <summary>
        /// 发送消息提醒服务
        /// </summary>
        /// <returns>返回结果</returns>
        public MsResult SendMessageByNot()
        {
            return remindbll.SendMessageByNot();
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="listms">消息内容集合</param>
        public MsResult SendMessageAdd(List<MsRContent> listms)
        {
            return remindbll.SendMessageAdd(listms);
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="listms">消息内容集合</param>
        /// <param name="now">发送方式（true:立即发送 false:消息服务发送）</param>
        public MsResult SendMessageBool(List<MsRContent> listms, bool now)
        {
            // The now flag passes through untouched; SendMessageBLL decides the sending path from
            // it.
            return remindbll.SendMessageBool(listms, now);
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="RContentID">消息内容ID</param>
        public MsResult SendMailByRContentID(string RContentID)
        {
            return remindbll.SendMailByRContentID(RContentID);
        }
    }
}
