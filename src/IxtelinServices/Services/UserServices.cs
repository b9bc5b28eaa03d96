using IxtelinServices.IServices;

namespace IxtelinServices.Services
{
    public class UserServices : IUserServices
    {
    }
}
