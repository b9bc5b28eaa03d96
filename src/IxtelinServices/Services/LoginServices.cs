/*
 * Issues and checks login tokens stored as Login rows. GenerateToken saves a random GUID token
 * that expires TokenExpiryMins after issue. ValidateToken accepts it only for its own user before
 * expiry, and each success pushes the expiry forward. DeleteByUserId removes every token of a
 * user.
 */
using System;
using System.Configuration;
using System.Linq;
using IxtelinDataModel.UnitOfWork;
using IxtelinEntities.Entities;
using IxtelinServices.Common.Utils;
using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class LoginServices : ILoginServices
    {
        private readonly UnitOfWork unitOfWork;

        public LoginServices(UnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        private static double TokenExpiryMins
        {
            get { return Convert.ToDouble(ConfigurationManager.AppSettings[enumWebConfigAppSettings.TokenExpiryMins.ToString()]); }
        }

        public Login GenerateToken(int userId)
        {
            DateTime now = DateTime.Now;
            // Older tokens of the same user are kept, so several can be valid at once.
            var login = new Login { UserId = userId, Token = Guid.NewGuid().ToString(), IssuedOn = now, ExpiresOn = now.AddMinutes(TokenExpiryMins) };
            unitOfWork.Repository<Login>().Insert(login);
            unitOfWork.Save();
            return login;
        }

        /// <returns>true while a stored, unexpired token of that employee matches; its expiry is then pushed on</returns>
        public bool ValidateToken(string token, int empId)
        {
            DateTime now = DateTime.Now;
            // Expired rows are not removed here, only skipped.
            Login login = unitOfWork.Repository<Login>().GetMany(l => l.Token == token && l.UserId == empId && l.ExpiresOn > now).FirstOrDefault();
            if (login == null)
            {
                return false;
            }
            login.ExpiresOn = now.AddMinutes(TokenExpiryMins);
            unitOfWork.Save();
            return true;
        }

        /// <returns>whether the tokens of that user are deleted, none being left</returns>
        public bool DeleteByUserId(int userId)
        {
            var repository = unitOfWork.Repository<Login>();
            foreach (Login login in repository.GetMany(l => l.UserId == userId).ToList())
            {
                repository.Delete(login);
            }
            unitOfWork.Save();
            return !repository.GetMany(l => l.UserId == userId).Any();
        }
    }
}
