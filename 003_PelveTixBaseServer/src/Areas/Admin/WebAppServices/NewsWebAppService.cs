/*
 * Backs the admin page for writing news posts. It lists a tenant's active, non-deleted news
 * download settings as dropdown options, and it submits a post with an optional photo through
 * INewsAppService. Outcomes are reported as ServiceStatus messages rather than exceptions.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.News;
using PelveTix.Base.Server.Code.News;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class NewsWebAppService
{

    private IStorage _storage;
    private INewsAppService _newsAppService;

    public NewsWebAppService(IStorage storage, INewsAppService newsAppService)
    {
        _storage = storage;
        _newsAppService = newsAppService;
    }

    /// <summary>
    /// The view model starts with only the settings list filled in.
    /// </summary>
    public NewsNewPostViewModel GetModelForAddView(string tenantId)
    {
        var settings = GetSettingSelectList(tenantId);

        var model = new NewsNewPostViewModel()
        {
            SettingList = settings
        };

        return model;
    }
    public List<SelectListItem> GetSettingSelectList (string tenantId)
    {
        // Keeps settings for this tenant that are active and have no deletion time, ordered by
        // name. Each becomes an option whose text is the name and whose value is the setting id.
        var listitems = _storage.NewsDownloadSettings.Where(s => s.TenantId == tenantId && s.DeletedUtc == null && s.IsActive == true).OrderBy(s => s.Name).Select(s => new SelectListItem
        {
            Text = s.Name, 
            Value = s.NewsDownloadSettingId
        }).ToList();

        // A "Choose.." entry is placed first, ahead of the real settings.
        var listitems2 = new List<SelectListItem>() { new SelectListItem() { Text = "Choose..", Value = "" } };
        listitems2.AddRange(listitems);

        return listitems2;
    }
    public ServiceStatus Save(NewsNewPostViewModel model, string userId, string userName)
    {
        try
        {
            // A post is rejected only when the comment is empty and the image is missing or
            // zero-length; either one alone is enough.
            if (string.IsNullOrEmpty(model.Comment))
            {
                if (model.PostImage == null || model.PostImage.Length == 0)
                {
                    return new ServiceStatus(new List<string>() { "You must write a comment or select a photo!" });
                }
            }

            var stream = new NewsLikeableWebFeedItem()
            {
                UserId = userId,
                UserName = userName,
                Caption = model.Comment,
                DataPhotos = new List<NewsLikeableWebFeedPhotoDataItem>()
            };

            // This checks only for null, so a zero-length image sent with a comment still adds a
            // photo item with empty data.
            if (model.PostImage != null)
            {
                string base64 = string.Empty;
                // The whole upload is read into memory and sent as base64 along with its original
                // file name.
                using (var ms = new MemoryStream())
                {
                    model.PostImage.CopyTo(ms);
                    var bytes = ms.ToArray();
                    base64 = Convert.ToBase64String(bytes);
                }
                stream.DataPhotos.Add(new NewsLikeableWebFeedPhotoDataItem()
                {
                    FileName = model.PostImage.FileName,
                    DataAsBase64 = base64
                });
            }
            // The post goes to the setting chosen in the form; true means success, and false gives
            // a retry message.
            var result = _newsAppService.PostNewsStream(stream, model.SelectedSettingsId);
            if (result == true)
            {
                var sucessfulMessage = new ServiceStatus(true);
                sucessfulMessage.AddMessage("Post is submitted");
                return sucessfulMessage;
            }
            else
            {
                return new ServiceStatus(new List<string>() { "Could not send your post. Please try again soon." });
            }
        }
        catch (Exception ex)
        {
            // Any exception, including a failure while reading the image, becomes a generic error
            // status.
            return new ServiceStatus(new List<string>() { "Unexpected error occured. Please try again later!" });
        }
    }
}
