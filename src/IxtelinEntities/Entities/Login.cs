/*
 * A session token; UserId holds an EmpId, and ExpiresOn moves forward on each successful check.
 */
using System;

namespace IxtelinEntities.Entities
{
    public class Login
    {
        public int LoginId { get; set; }
        public int UserId { get; set; }
        public string Token { get; set; }
        public DateTime IssuedOn { get; set; }
        public DateTime ExpiresOn { get; set; }
    }
}
