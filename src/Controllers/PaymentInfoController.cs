/*
 * Answers GET api/PaymentInfo with a fixed text under PaymentText, read from no database or
 * setting.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

using orthodox.Dto;
using orthodox.MaDbContext;
using orthodox.Mapping;

using System.Xml.Serialization;
using System.Reflection.PortableExecutable;

namespace orthodox.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class PaymentInfoController : ControllerBase
    {
        [HttpGet]
        public async Task<IActionResult> GetPaymentInfo()
        {
            // The text is a literal, so changing the amount means changing this line.
            return Ok(new { PaymentText = "Alternatīvais maskasmaksājums katrai personai: 30 EUR" });
        }
    }
}
