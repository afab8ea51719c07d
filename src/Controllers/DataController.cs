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
        private readonly OrthodoxContext _SDbContext;

        public DataController(OrthodoxContext sDbContext)
        {
            _SDbContext = sDbContext;
        }

        [HttpGet]

        public async Task<ActionResult<List<DataDto>>> GetDatums()
        {
            var datumDTO = await _SDbContext.Data.Include(x => x.klientaInformacija)
                .Include(x=>x.personInformacija)
                .Include(x=>x.pakalpojumi)
                .Select(datum => new DataDto
            {
                id = datum.Id,
                PaymentDate = datum.PaymentDate,
                klientaInformacijaDto = new KlientaInformacijaDto
                    {
                        id = datum.klientaInformacija.Id,
                        vards = datum.klientaInformacija.Vards,
                        uzvards = datum.klientaInformacija.Uzvards,
                        telNr = datum.klientaInformacija.telNr,
                        vardsSvetaine = datum.klientaInformacija.VardsSvetaine 
                    
                },
                pakalpojumiDto = new PakalpojumiDto
                    {
                        id = datum.pakalpojumi.Id,
                        DonationType = datum.pakalpojumi.DonationType
                    },
                personInformationDto= new PersonInformationDto
                    {
                        id = datum.personInformacija.Id,
                        Name = datum.personInformacija.Name,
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

            var dataDto = await _SDbContext.Data
                .FirstOrDefaultAsync(einfo => einfo.Id == id);

            if (dataDto == null)
            {
                return NotFound();
            }
            var datumDTO = new DataDto
            {
                id = dataDto.Id,
                PaymentDate = dataDto.PaymentDate,
                klientaInformacijaDto = new KlientaInformacijaDto
                {
                    vards = dataDto.klientaInformacija.Vards,
                    uzvards = dataDto.klientaInformacija.Uzvards,
                    telNr = dataDto.klientaInformacija.telNr,
                    vardsSvetaine = dataDto.klientaInformacija.VardsSvetaine
                },
                pakalpojumiDto = new PakalpojumiDto
                {

                },

                personInformationDto = new PersonInformationDto
                {
                    id = dataDto.personInformacija.Id,
                    Name = dataDto.personInformacija.Name,
                    pastavigaDzivesvietaVirkne = dataDto.personInformacija.pastavigaDzivesvietaVirkne,
                    PersonasKods = dataDto.personInformacija.PersonasKods,
                    deklaretaDzīvesVieta = dataDto.personInformacija.deklaretaDzīvesVieta,
                    KlientaParakstsUnDatums = dataDto.personInformacija.KlientaPars_un_Datums
                }

            };


            return datumDTO;
        }

        [HttpPost]

        public async Task<ActionResult<DataDto>> CreateData(DataDto dataCreateDTO)
        {
            return CreatedAtAction(nameof(CreateData), dataCreateDTO);
        }


        [HttpPut("{id}")]
        public async Task<IActionResult> PutHome(int id, [FromBody] DataDto dataUpdateDTO)
        {

            if (id != dataUpdateDTO.id)
            {
                return BadRequest();
            }

            var data = await _SDbContext.Data.FirstOrDefaultAsync
                                                ((datums) => datums.Id == id);

            if (data == null) 
            {
                return NotFound();
            }

            _SDbContext.Entry(data).State = EntityState.Modified;

            try
            {
                await _SDbContext.SaveChangesAsync();

            }
            
            catch (DbUpdateConcurrencyException)
            {
                if (!await DataExists(id))
                {
                    return NotFound();
                }

                else
                {
                    return NoContent();
                }
            }

            return NoContent();
        }

        [HttpDelete("{id}")]

        public async Task<IActionResult> DeleteData(int id)
        {
            var data = await _SDbContext.Data.FindAsync(id);
            if (data == null)
            {
                return NotFound();
            }

            _SDbContext.Data.Remove(data);
            await _SDbContext.SaveChangesAsync();

            return NoContent();
        }

        private async Task<bool> DataExists(int id)
        {
            return await _SDbContext.Data.AnyAsync(e => e.Id == id);
        }
    }
}
