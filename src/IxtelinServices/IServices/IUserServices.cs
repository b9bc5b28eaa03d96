namespace IxtelinServices.IServices
{
    public interface IUserServices
    {
    }
}
