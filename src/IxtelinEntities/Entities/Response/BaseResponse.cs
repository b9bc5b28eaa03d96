/*
 * A generic envelope holding a code, a message and a payload.
 */
namespace IxtelinEntities.Entities.Response
{
    public class BaseResponse
    {
        public long code { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }
}
