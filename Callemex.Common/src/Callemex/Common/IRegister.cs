/*
 * Contract for registration records: save, delete and list them by query, plus checks on a mac
 * value for existing registration and repeated serial numbers.
 */
using Callemex.Message;
using System.Collections.Generic;


namespace Callemex.Common
{
    /// <summary>
    /// 注册 
    /// </summary>
    public interface IRegister
    {
        MsResult SaveRegister(MsRegister ms);
        MsResult DeleteRegister(string registerId);
        List<MsRegister> GetRegisterList(MsQuery msquery);
        MsResult ValidateIsRegister(string mac);
        MsResult ValidateSerialNumberIsRepeat(string mac, string id);
    }
}
