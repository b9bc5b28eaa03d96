/*
 * Token sessions: issue a token, validate it with sliding expiry, and delete all of a user's
 * tokens.
 */
using IxtelinEntities.Entities;

namespace IxtelinServices.IServices
{
    public interface ILoginServices
    {
        Login GenerateToken(int userId);
        bool ValidateToken(string token, int empId);
        bool DeleteByUserId(int userId);
    }
}
