/*
 * Contract in which each method returns a string for a user id. GetAuditInfo also takes an
 * operType; the others cover one area each, such as maintenance, moves, borrowing and cars.
 */
namespace Callemex.Asm
{
    public interface IAssetAudit
    {
        string GetAuditInfo(string userId, string operType);
        string GetMaintainInfo(string userId);
        string GetDecompoundInfo(string userId);
        string GetRepiarInfo(string userId);
        string GetMoveInfo(string userId);
        string GetRetireInfo(string userId);
        string GetBuyInfo(string userId);
        string GetScrapInfo(string userId);
        string GetBorrowInfo(string userId);

        string GetNewAddInfo(string userId);

        string GetWaitRepairInfo(string userId);

        string GetOutRetairTimeData(string userId);

        string GetCarInsuranceInfo(string userId);
        string GetCarSurveyInfo(string userId);
        string GetCarRentInfo(string userId);
        string GetCarContractInfo(string userId);



    }
}
