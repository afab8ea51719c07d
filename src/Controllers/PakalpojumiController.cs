/*
 * Serves create, read, update and delete for Pakalpojumi rows under api/Pakalpojumi, whose only
 * data besides the key is DonationType. Each action maps between the entity and PakalpojumiDto by
 * hand and saves through the injected OrthodoxContext. The two GetPakalpojumi overloads are told
 * apart by their routes: one has no id segment and one has.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

using orthodox.Dto;
using orthodox.MaDbContext;
using orthodox.Mapping;
using orthodox.Model;

using System.Xml.Serialization;

namespace orthodox.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public partial class PakalpojumiController : ControllerBase

    {
        private readonly OrthodoxContext _SDbContext;

        public PakalpojumiController(OrthodoxContext sDbContext)
        {
            _SDbContext = sDbContext;
        }

        [HttpGet]

        public async Task<ActionResult<List<PakalpojumiDto>>> GetPakalpojumi()
        {
            // Projects inside the query, so only Id and DonationType are read; an empty table
            // gives an empty list.
            var pakDTO = await _SDbContext.Pakalpojumi.Select(pak => new PakalpojumiDto
            {
                id = pak.Id,
                DonationType= pak.DonationType,

            })
                          .ToListAsync();
            return pakDTO;
        }


        [HttpGet("{id}")]

        public async Task<ActionResult<PakalpojumiDto>> GetPakalpojumi(int id)
        {
            if (_SDbContext.Pakalpojumi == null)
            {
                return NotFound();
            }

            // No row with this id gives null, which becomes 404.
            var pakalpojumi = await _SDbContext.Pakalpojumi.FirstOrDefaultAsync(pak => pak.Id == id);
            if (pakalpojumi == null)
            {
                return NotFound();
            }
            var pakDto = new PakalpojumiDto
            {
                id = pakalpojumi.Id,
                DonationType = pakalpojumi.DonationType
            };
            return pakDto;
        }

        [HttpPost]

        public async Task<ActionResult<PakalpojumiDto>> CreatePakalpojumi(PakalpojumiDto pakalpojumiDto )
        {
            // Only DonationType is taken from the body; the key comes from the save and is put
            // back into the returned DTO.
            var pakalpojumi = new Pakalpojumi { DonationType = pakalpojumiDto.DonationType };
            _SDbContext.Pakalpojumi.Add(pakalpojumi);
            await _SDbContext.SaveChangesAsync();
            pakalpojumiDto.id = pakalpojumi.Id;
            return CreatedAtAction(nameof(CreatePakalpojumi), pakalpojumiDto);
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> PutPakalpojumiExists(int id, [FromBody] PakalpojumiDto pakalpojumiExistsDTO)
        {

            // The route id and the body id must agree, or 400 is returned before any lookup.
            if (id != pakalpojumiExistsDTO.id)
            {
                return BadRequest();
            }

            var pakalpojumi = await _SDbContext.Pakalpojumi.FindAsync(id);

            if (pakalpojumi == null)
            {
                return NotFound();
            }

            pakalpojumi.DonationType = pakalpojumiExistsDTO.DonationType;

            // Setting the state marks DonationType as modified even when the new value equals the
            // old one, so an update is still sent.
            _SDbContext.Entry(pakalpojumi).State = EntityState.Modified;

            try
            {
                await _SDbContext.SaveChangesAsync();

            }

            catch (DbUpdateConcurrencyException)
            {
                // A concurrency failure becomes 404 only when the row no longer exists; any other
                // conflict is rethrown.
                if (!await PakalpojumiExists(id))
                {
                    return NotFound();
                }

                else
                {
                    throw;
                }
            }

            return NoContent();
        }

        [HttpDelete("{id}")]

        public async Task<IActionResult> DeletePakalpojumi(int id)
        {
            // FindAsync checks tracked entities before querying, and an unknown id gives 404.
            var pakalpojumi = await _SDbContext.Pakalpojumi.FindAsync(id);
            if (pakalpojumi == null)
            {
                return NotFound();
            }

            _SDbContext.Pakalpojumi.Remove(pakalpojumi);
            await _SDbContext.SaveChangesAsync();

            return NoContent();
        }

        /// <summary>
        /// Backs the concurrency check in PutPakalpojumiExists with a query for whether the row
        /// exists.
        /// </summary>
        private async Task<bool> PakalpojumiExists(int id)
        {
            return await _SDbContext.Pakalpojumi.AnyAsync(e => e.Id == id);
        }
    }
}
