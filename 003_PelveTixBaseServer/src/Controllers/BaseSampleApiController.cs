/*
 * Serves create, read, update and delete requests for sample items kept in one static in-memory
 * list that is shared by every request and every controller instance. Reads and deletes look items
 * up by Id with FirstOrDefault. POST and PUT first run ValidateAddBaseItem, which gathers all rule
 * failures into an ApiValidateResult, and answer 400 when it reports failure. POST also rejects a
 * duplicate Id, and both POST and PUT change the list only while it holds fewer than MaxCountItems
 * entries.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Models.ApiExample;
using PelveTix.Shared.Server.Code.Api;

namespace PelveTix.Base.Server.Controllers
{
    [Route("api/base/[controller]")]
    [ApiExplorerSettings(GroupName = "base")]
    [ApiController]
    public class BaseSampleApiController : ControllerBase
    {
        /// <summary>
        /// Cap on the shared list: adds and replacements run only while Count is below 100, so once
        /// 100 items are stored, further posts and puts leave the list as it is.
        /// </summary>
        private const int MaxCountItems = 100;

        public BaseSampleApiController()
        {
        }

        // GET: api/base/BaseSampleApi/Echo
        [HttpGet]
        [Route("Echo")]
        public string Echo()
        {
            return ApiResultHelper.GetStandardEchoResult("BaseSample");
        }

        // GET: api/base/BaseSampleApi
        [HttpGet]
        public ActionResult<IEnumerable<BaseSampleItem>> GetBaseSampleItems()
        {
            return _baseSampleItems.ToList();
        }


        // GET: api/base/BaseSampleApi/{id}
        [HttpGet("{id}")]
        public ActionResult<BaseSampleItem> GetBaseSampleItem(long id)
        {
            // Lookup by Id. POST rejects duplicate Ids, so at most one item can match.
            BaseSampleItem? baseSampleItem = _baseSampleItems.FirstOrDefault(x => x.Id == id);
            if (baseSampleItem == null)
            {
                return NotFound("Request is incorrect! Base sample item with id: " + id + " not found!");
            }
            return baseSampleItem;
        }

        // POST: api/base/BaseSampleApi
        [HttpPost]
        public ActionResult<BaseSampleItem> PostBaseSampleItem([FromBody] BaseSampleItem baseSampleItem)
        {
            ApiValidateResult apiValidateResult = ValidateAddBaseItem(baseSampleItem);
            if (apiValidateResult.IsSuccess == false)
            {
                return BadRequest("Request is incorrect! " + apiValidateResult.GetErrors());
            }

            // The duplicate check runs after validation, so an invalid body reports its rule
            // errors rather than an Id clash.
            BaseSampleItem? baseSampleItemToCheckIfExists = _baseSampleItems.FirstOrDefault(x => x.Id == baseSampleItem.Id);
            if (baseSampleItemToCheckIfExists != null)
            {
                return BadRequest("Request is incorrect! Base sample item with id: " + baseSampleItem.Id + " already exists!");
            }

            if (_baseSampleItems.Count < MaxCountItems)
            {
                _baseSampleItems.Add(baseSampleItem);
            }

            // Builds a 201 response whose Location header points at GetBaseSampleItem for the new
            // Id, for example api/base/BaseSampleApi/5.
            return CreatedAtAction(nameof(GetBaseSampleItem), new { id = baseSampleItem.Id }, baseSampleItem);
        }

        // PUT: api/base/BaseSampleApi/{id}
        // Modify existing
        [HttpPut("{id}")]
        public IActionResult PutBaseSampleItem(long id, [FromBody] BaseSampleItem baseSampleItem)
        {
            // The route Id must equal the body Id, so PUT can never change an item's Id.
            if (id != baseSampleItem.Id)
            {
                return BadRequest();
            }

            BaseSampleItem? baseSampleItemExisting = _baseSampleItems.FirstOrDefault(x => x.Id == baseSampleItem.Id);
            if (baseSampleItemExisting == null)
            {
                return NotFound("Request incorrect! Base sample item not found with id: " + id);
            }

            ApiValidateResult apiValidateResult = ValidateAddBaseItem(baseSampleItem);
            if (apiValidateResult.IsSuccess == false)
            {
                return BadRequest("Request is incorrect! " + apiValidateResult.GetErrors());
            }

            if (_baseSampleItems.Count < MaxCountItems)
            {
                // Replacement is remove-then-add, so the updated item moves to the end of the list
                // and is returned last by the GET-all endpoint.
                _baseSampleItems.Remove(baseSampleItemExisting);
                _baseSampleItems.Add(baseSampleItem);
            }

            return Ok();
        }

        // DELETE: api/base/BaseSampleApi/{id}
        [HttpDelete("{id}")]
        public IActionResult DeleteBaseSampleItem(long id)
        {
            BaseSampleItem? baseSampleItem = _baseSampleItems.FirstOrDefault(x => x.Id == id);
            if (baseSampleItem == null)
            {
                return NotFound("Request is incorrect! Base sample item with id: " + id + " not found to delete!");
            }
            _baseSampleItems.Remove(baseSampleItem);
            return Ok();
        }

        // Validate
        private ApiValidateResult ValidateAddBaseItem(BaseSampleItem baseSampleItem)
        {
            // Collects every failing rule instead of stopping at the first one; for example, Id 0
            // with an empty Name gives two errors.
            ApiValidateResult apiValidateResult = new ApiValidateResult();

            if (baseSampleItem == null)
            {
                apiValidateResult.Errors.Add("BaseSampleItem 'object' is empty!");
            }
            else
            {
                if (baseSampleItem.Id <= 0)
                {
                    apiValidateResult.Errors.Add("BaseSampleItem 'Id' is zero or less!");
                }
                if (string.IsNullOrEmpty(baseSampleItem.Name))
                {
                    apiValidateResult.Errors.Add("BaseSampleItem 'Name' is empty!");
                }
            }

            return apiValidateResult;
        }

        // In memory list
        private static List<BaseSampleItem> _baseSampleItems = new List<BaseSampleItem>();


    }
}
