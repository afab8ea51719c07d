/*
 * Serves create, read, update and delete for Datum rows under api/Data. Reads turn each Datum and
 * its three optional links (klientaInformacija, pakalpojumi, personInformacija) into a DataDto
 * with nested DTOs, and a missing link becomes a null nested DTO. Writes go the other way through
 * CopyDataDto, which copies the two payment fields and finds each link by the id inside the
 * matching nested DTO, so this controller never edits the linked rows. All actions share the one
 * injected OrthodoxContext, and changes reach the database only at SaveChangesAsync.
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
    public partial class DataController : ControllerBase
    {
        /// <summary>
        /// Context used by every action and helper here; entities it tracks stay pending until
        /// SaveChangesAsync.
        /// </summary>
        private readonly OrthodoxContext _SDbContext;

        public DataController(OrthodoxContext sDbContext)
        {
            _SDbContext = sDbContext;
        }

        [HttpGet]

        public async Task<ActionResult<List<DataDto>>> GetDatums()
        {
            // The Select builds each DataDto inside the query, so the nested DTOs are filled from
            // the joined related rows; the null checks make a Datum with no link give a null
            // nested DTO instead of one with default fields.
            var datumDTO = await _SDbContext.Data.Include(x => x.klientaInformacija)
                .Include(x=>x.personInformacija)
                .Include(x=>x.pakalpojumi)
                .Select(datum => new DataDto
            {
                id = datum.Id,
                PaymentDate = datum.PaymentDate,
                PaymentType = datum.PaymentType,
                klientaInformacijaDto = datum.klientaInformacija == null ? null : new KlientaInformacijaDto
                    {
                        id = datum.klientaInformacija.Id,
                        vards = datum.klientaInformacija.Vards,
                        uzvards = datum.klientaInformacija.Uzvards,
                        telNr = datum.klientaInformacija.telNr,
                        vardsSvetaine = datum.klientaInformacija.VardsSvetaine 
                    
                },
                pakalpojumiDto = datum.pakalpojumi == null ? null : new PakalpojumiDto
                    {
                        id = datum.pakalpojumi.Id,
                        DonationType = datum.pakalpojumi.DonationType
                    },
                personInformationDto= datum.personInformacija == null ? null : new PersonInformationDto
                    {
                        id = datum.personInformacija.Id,
                        Name = datum.personInformacija.Name,
                        Phone = datum.personInformacija.Phone,
                        Email = datum.personInformacija.Email,
                        pastavigaDzivesvietaVirkne = datum.personInformacija.pastavigaDzivesvietaVirkne,
                        PersonasKods = datum.personInformacija.PersonasKods,
                        deklaretaDzīvesVieta = datum.personInformacija.deklaretaDzīvesVieta,
                        KlientaParakstsUnDatums = datum.personInformacija.KlientaPars_un_Datums
                    }  
                  })   .ToListAsync();
            return datumDTO;
        }


        [HttpGet("{id}")]

        public async Task<ActionResult<DataDto>> GetDataId(int id)
        {
            if (_SDbContext.Data == null)
            {
                return NotFound();
            }

            // Loads the row with all three links so the mapping below can read them; when no row
            // has this id, FirstOrDefaultAsync gives null, which becomes 404.
            var datum = await _SDbContext.Data
                .Include(x => x.klientaInformacija)
                .Include(x => x.personInformacija)
                .Include(x => x.pakalpojumi)
                .FirstOrDefaultAsync(einfo => einfo.Id == id);

            if (datum == null)
            {
                return NotFound();
            }
            // Same shape as the projection in GetDatums, built here in memory from the loaded
            // entity; keep both in step when DataDto changes.
            var datumDTO = new DataDto
            {
                id = datum.Id,
                PaymentDate = datum.PaymentDate,
                PaymentType = datum.PaymentType,
                klientaInformacijaDto = datum.klientaInformacija == null ? null : new KlientaInformacijaDto
                {
                    id = datum.klientaInformacija.Id,
                    vards = datum.klientaInformacija.Vards,
                    uzvards = datum.klientaInformacija.Uzvards,
                    telNr = datum.klientaInformacija.telNr,
                    vardsSvetaine = datum.klientaInformacija.VardsSvetaine
                },
                pakalpojumiDto = datum.pakalpojumi == null ? null : new PakalpojumiDto
                {
                    id = datum.pakalpojumi.Id,
                    DonationType = datum.pakalpojumi.DonationType
                },

                personInformationDto = datum.personInformacija == null ? null : new PersonInformationDto
                {
                    id = datum.personInformacija.Id,
                    Name = datum.personInformacija.Name,
                    Phone = datum.personInformacija.Phone,
                    Email = datum.personInformacija.Email,
                    pastavigaDzivesvietaVirkne = datum.personInformacija.pastavigaDzivesvietaVirkne,
                    PersonasKods = datum.personInformacija.PersonasKods,
                    deklaretaDzīvesVieta = datum.personInformacija.deklaretaDzīvesVieta,
                    KlientaParakstsUnDatums = datum.personInformacija.KlientaPars_un_Datums
                }

            };


            return datumDTO;
        }

        [HttpPost]

        public async Task<ActionResult<DataDto>> CreateData(DataDto dataCreateDTO)
        {
            // Any id in the incoming DTO is ignored: a new Datum is filled through CopyDataDto,
            // and its key is whatever EF assigns on save.
            var data = new Datum();
            await CopyDataDto(dataCreateDTO, data);
            _SDbContext.Data.Add(data);
            await _SDbContext.SaveChangesAsync();
            // Only the id is written back, so apart from the id the 201 body is the request as
            // sent, nested DTOs included.
            dataCreateDTO.id = data.Id;
            return CreatedAtAction(nameof(CreateData), dataCreateDTO);
        }


        [HttpPut("{id}")]
        public async Task<IActionResult> PutData(int id, [FromBody] DataDto dataUpdateDTO)
        {

            // The route id and the body id must match; a PUT to api/Data/5 with body id 6 gets 400
            // before anything is read.
            if (id != dataUpdateDTO.id)
            {
                return BadRequest();
            }

            // The links are loaded first so that CopyDataDto setting one to null counts as a
            // change; on an unloaded navigation the value is already null, and assigning null
            // would clear nothing.
            var data = await _SDbContext.Data.Include(x => x.klientaInformacija)
                .Include(x => x.personInformacija)
                .Include(x => x.pakalpojumi).FirstOrDefaultAsync
                                                ((datums) => datums.Id == id);

            if (data == null) 
            {
                return NotFound();
            }

            await CopyDataDto(dataUpdateDTO, data);
            // Marks every scalar property as modified, so the update writes the payment fields
            // whether or not they changed.
            _SDbContext.Entry(data).State = EntityState.Modified;

            try
            {
                await _SDbContext.SaveChangesAsync();

            }
            
            catch (DbUpdateConcurrencyException)
            {
                // A concurrency failure means the row changed or vanished after it was read: if it
                // is gone, the caller gets 404; otherwise the exception is rethrown.
                if (!await DataExists(id))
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

        public async Task<IActionResult> DeleteData(int id)
        {
            // FindAsync looks for the key among tracked entities and then in the database; only
            // the Datum row itself is removed here.
            var data = await _SDbContext.Data.FindAsync(id);
            if (data == null)
            {
                return NotFound();
            }

            _SDbContext.Data.Remove(data);
            await _SDbContext.SaveChangesAsync();

            return NoContent();
        }

        /// <summary>
        /// Copies the date, the payment type and the links whose ids the nested DTOs carry; a
        /// missing DTO, or an id that no row has, leaves that link empty.
        /// </summary>
        private async Task CopyDataDto(DataDto dataDto, Datum datum)
        {
            // Only the id of each nested DTO is used, so names or phone numbers sent with a Datum
            // leave the linked rows unchanged.
            datum.PaymentDate = dataDto.PaymentDate;
            datum.PaymentType = dataDto.PaymentType;
            // The three lookups run one after another because a single context does not allow
            // overlapping queries.
            datum.klientaInformacija = dataDto.klientaInformacijaDto == null ? null
                : await _SDbContext.KlientaInformacija.FindAsync(dataDto.klientaInformacijaDto.id);
            datum.pakalpojumi = dataDto.pakalpojumiDto == null ? null
                : await _SDbContext.Pakalpojumi.FindAsync(dataDto.pakalpojumiDto.id);
            datum.personInformacija = dataDto.personInformationDto == null ? null
                : await _SDbContext.PersonInformation.FindAsync(dataDto.personInformationDto.id);
        }

        /// <summary>
        /// Called only after a failed save in PutData, to tell a deleted row from a conflicting
        /// edit.
        /// </summary>
        private async Task<bool> DataExists(int id)
        {
            return await _SDbContext.Data.AnyAsync(e => e.Id == id);
        }
    }
}
