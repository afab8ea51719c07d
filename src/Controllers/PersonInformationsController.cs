/*
 * Serves create, read, update and delete for PersonInformation rows under api/PersonInformations,
 * copying seven fields between the entity and PersonInformationDto by hand. The entity's
 * KlientaPars_un_Datums travels as KlientaParakstsUnDatums in the DTO, a renaming repeated in each
 * mapping here and in DataController. Changes go through the injected OrthodoxContext and reach
 * the database at SaveChangesAsync.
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
    public partial class PersonInformationsController : ControllerBase
    {
        private readonly OrthodoxContext _SDbContext;

        public PersonInformationsController(OrthodoxContext sDbContext)
        {
            _SDbContext = sDbContext;
        }

        [HttpGet]

        public async Task<ActionResult<List<PersonInformationDto>>> GetPersonInfo()
        {
            // Runs as one query that reads only the mapped columns; an empty table gives an empty
            // list.
            var pInfoDTO = await _SDbContext.PersonInformation.Select(pInfo => new PersonInformationDto
            {
                id = pInfo.Id,
                Name = pInfo.Name,
                Phone = pInfo.Phone,
                Email = pInfo.Email,
                pastavigaDzivesvietaVirkne = pInfo.pastavigaDzivesvietaVirkne,
                PersonasKods = pInfo.PersonasKods,
                deklaretaDzīvesVieta= pInfo.deklaretaDzīvesVieta,
                KlientaParakstsUnDatums = pInfo.KlientaPars_un_Datums

            })
                          .ToListAsync();
            return pInfoDTO;
        }


        [HttpGet("{id}")]

        public async Task<ActionResult<PersonInformationDto>> GetPInfoId(int id)
        {
            if (_SDbContext.PersonInformation == null)
            {
                return NotFound();
            }

            // A missing id makes FirstOrDefaultAsync give null, which becomes 404.
            var pInfo = await _SDbContext.PersonInformation.FirstOrDefaultAsync(pInfo => pInfo.Id == id);
            if (pInfo == null)
            {
                return NotFound();
            }
            // Same mapping as in GetPersonInfo, done in memory on the loaded entity; a new field
            // must be added here, there, in CreatePInfo and in PutPInfoExists.
            var pInfoDto = new PersonInformationDto
            {
                id = pInfo.Id,
                Name = pInfo.Name,
                Phone = pInfo.Phone,
                Email = pInfo.Email,
                pastavigaDzivesvietaVirkne = pInfo.pastavigaDzivesvietaVirkne,
                PersonasKods = pInfo.PersonasKods,
                deklaretaDzīvesVieta = pInfo.deklaretaDzīvesVieta,
                KlientaParakstsUnDatums = pInfo.KlientaPars_un_Datums
            };
            return pInfoDto;
        }

        [HttpPost]

        public async Task<ActionResult<PersonInformationDto>> CreatePInfo(PersonInformationDto PInfoCreateDTO)
        {
            // The DTO id is ignored; the key set on save is copied back, and the DTO is returned
            // with 201.
            var pinfo = new PersonInformation
            {
                Name = PInfoCreateDTO.Name,
                Phone = PInfoCreateDTO.Phone,
                Email = PInfoCreateDTO.Email,
                pastavigaDzivesvietaVirkne = PInfoCreateDTO.pastavigaDzivesvietaVirkne,
                PersonasKods = PInfoCreateDTO.PersonasKods,
                deklaretaDzīvesVieta = PInfoCreateDTO.deklaretaDzīvesVieta,
                KlientaPars_un_Datums = PInfoCreateDTO.KlientaParakstsUnDatums
            };
            _SDbContext.PersonInformation.Add(pinfo);
            await _SDbContext.SaveChangesAsync();
            PInfoCreateDTO.id = pinfo.Id;
            return CreatedAtAction(nameof(CreatePInfo), PInfoCreateDTO);
        }


        [HttpPut("{id}")]
        public async Task<IActionResult> PutPInfoExists(int id, [FromBody] PersonInformationDto PInfoExistsDTO)
        {

            // The route id and the body id must match; otherwise 400 is returned before any
            // lookup.
            if (id != PInfoExistsDTO.id)
            {
                return BadRequest();
            }

            var pinfo = await _SDbContext.PersonInformation.FindAsync(id);

            if (pinfo == null)
            {
                return NotFound();
            }

            // All seven fields are replaced, so this PUT is a full overwrite: a field missing from
            // the body stores the DTO's default for it.
            pinfo.Name = PInfoExistsDTO.Name;
            pinfo.Phone = PInfoExistsDTO.Phone;
            pinfo.Email = PInfoExistsDTO.Email;
            pinfo.pastavigaDzivesvietaVirkne = PInfoExistsDTO.pastavigaDzivesvietaVirkne;
            pinfo.PersonasKods = PInfoExistsDTO.PersonasKods;
            pinfo.deklaretaDzīvesVieta = PInfoExistsDTO.deklaretaDzīvesVieta;
            pinfo.KlientaPars_un_Datums = PInfoExistsDTO.KlientaParakstsUnDatums;

            // Forces all properties to be written even if their values did not change.
            _SDbContext.Entry(pinfo).State = EntityState.Modified;

            try
            {
                await _SDbContext.SaveChangesAsync();

            }

            catch (DbUpdateConcurrencyException)
            {
                // On a concurrency failure, whether the row still exists decides the outcome: gone
                // gives 404, present rethrows.
                if (!await PInfoExists(id))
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

        public async Task<IActionResult> DeletePInfo(int id)
        {
            // Looks up the key among tracked entities first; an unknown id gives 404.
            var pinfo = await _SDbContext.PersonInformation.FindAsync(id);
            if (pinfo == null)
            {
                return NotFound();
            }

            _SDbContext.PersonInformation.Remove(pinfo);
            await _SDbContext.SaveChangesAsync();

            return NoContent();
        }

        /// <summary>
        /// Existence query used only by the concurrency handler in PutPInfoExists.
        /// </summary>
        private async Task<bool> PInfoExists(int id)
        {
            return await _SDbContext.PersonInformation.AnyAsync(e => e.Id == id);
        }
    }
}
