/*
 * Serves create, read, update and delete for KlientaInformacija rows under
 * api/KlientaInformacijas. Each action copies four fields (vards, uzvards, telNr, vardsSvetaine)
 * between the entity and KlientaInformacijaDto, in one direction or the other. Writes go through
 * the injected OrthodoxContext and take effect at SaveChangesAsync. One extra POST route hands a
 * text field to LTInformacijasLibrary and returns its result, and that action does not use the
 * context.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

using orthodox.Dto;
using orthodox.MaDbContext;
using orthodox.Mapping;

using System.Xml.Serialization;
using orthodox.Model;

namespace orthodox.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public partial class KlientaInformacijasController : ControllerBase
    {
        private readonly OrthodoxContext _SDbContext;

        public KlientaInformacijasController(OrthodoxContext sDbContext)
        {
            _SDbContext = sDbContext;
        }

        [HttpGet]

        public async Task<ActionResult<List<KlientaInformacijaDto>>> GetKInfo() 
        {
            // The projection runs in the database, so only the mapped columns are read; an empty
            // table gives an empty list, not 404.
            var einfoDto = await _SDbContext.KlientaInformacija.Select(einfo => new KlientaInformacijaDto
            {
                id = einfo.Id,
                vards = einfo.Vards,
                uzvards = einfo.Uzvards,
                telNr = einfo.telNr,
                vardsSvetaine = einfo.VardsSvetaine

            })                         
                          .ToListAsync();
                              return einfoDto;
        }


        [HttpGet("{id}")]

        public async Task<ActionResult<KlientaInformacijaDto>> GetKInfoId(int id)
        {
            if (_SDbContext is null)
            {
                return NotFound();
            }

            var KInfo = await _SDbContext.KlientaInformacija.FirstOrDefaultAsync(einfo => einfo.Id == id);
            if (KInfo == null)
            {
                return NotFound();
            }
            var einfoDto = new KlientaInformacijaDto
            {
                id = KInfo.Id,
                vards = KInfo.Vards, 
                uzvards = KInfo.Uzvards,
                telNr = KInfo.telNr,
                vardsSvetaine = KInfo.VardsSvetaine
            };


            return einfoDto;
        }

        [HttpPost]

        public async Task<ActionResult<KlientaInformacijaDto>> CreateKInfo( KlientaInformacijaDto klientaInformacijaDto)
        { 
            // The DTO id is not copied; the key comes from the save and is written back into the
            // DTO that is returned with 201.
            var kinfo = new KlientaInformacija
            {
                Vards = klientaInformacijaDto.vards,
                Uzvards = klientaInformacijaDto.uzvards,
                telNr = klientaInformacijaDto.telNr,
                VardsSvetaine = klientaInformacijaDto.vardsSvetaine
            };
            _SDbContext.KlientaInformacija.Add(kinfo);
            await _SDbContext.SaveChangesAsync();
            klientaInformacijaDto.id = kinfo.Id;
            return CreatedAtAction(nameof(CreateKInfo), klientaInformacijaDto);
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> PutKInfoExists(int id, [FromBody] KlientaInformacijaDto KInfoDto)
        {

            // A mismatch between the route id and the body id gives 400 without reading the
            // database.
            if (id != KInfoDto.id)
            {
                return BadRequest();
            }

            var kinfo = await _SDbContext.KlientaInformacija.FindAsync(id);

            if (kinfo == null)
            {
                return NotFound();
            }

            // All four fields are overwritten, so a field left out of the body replaces the stored
            // value with the DTO's default for it.
            kinfo.Vards = KInfoDto.vards;
            kinfo.Uzvards = KInfoDto.uzvards;
            kinfo.VardsSvetaine = KInfoDto.vardsSvetaine;
            kinfo.telNr= KInfoDto.telNr;
                

            _SDbContext.Entry(kinfo).State = EntityState.Modified;

            try
            {
                await _SDbContext.SaveChangesAsync();

            }

            catch (DbUpdateConcurrencyException)
            {
                // After a concurrency failure the result is 404 if the row is gone; otherwise the
                // exception propagates.
                if (!await KInfoExists(id))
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

        public async Task<IActionResult> DeleteKInfo(int id)
        {
            // Looks the row up by key; a missing row gives 404 before Remove is reached.
            var kinfo = await _SDbContext.KlientaInformacija.FindAsync(id);
            if (kinfo == null)
            {
                return NotFound();
            }

            _SDbContext.KlientaInformacija.Remove(kinfo);
            await _SDbContext.SaveChangesAsync();

            return NoContent();
        }

        [HttpPost("ExecuteInsertPakalpojumiInformation")]
        public async Task<IActionResult> ExecuteInsertPakalpojumiInformation([FromBody] PakalpojumiInputModel input)
        {

            // Only input.Information is passed on, and the returned value is sent back as the
            // Result property of a 200 response.
            var result = LTInformacijasLibrary.LibraryClass.INformacija(input.Information);

            return Ok(new { Result = result });
        }

        private async Task<bool> KInfoExists(int id)
        {
            return await _SDbContext.KlientaInformacija.AnyAsync(e => e.Id == id);
        }
    }
}
