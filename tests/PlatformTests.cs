/*
 * xUnit tests that send each ScsSDK and SopSDK request type through ScsClient and SopClient to the
 * local server, signing with caller_private.pem. Success cases pass each reply through Ok, which
 * fails on any SubMsg, and uploads are checked by downloading the returned URL and comparing its
 * bytes. Orghome tests first create an organization and an orghome for the shared app number,
 * because later requests that name no orghome act on that app's orghome. Error tests call the
 * clients directly so they can read SubCode instead of failing in Ok.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using ScsSDK;
using ScsSDK.Utils;
using SopSDK;
using SopSDK.BizContent;
using SopSDK.Request;
using Xunit;

/// <summary>
/// Every job of ScsSDK and SopSDK through ScsClient and SopClient against the stand-in.
/// </summary>
[Collection("stub")]
public class PlatformTests
{
    private const string AppNo = "app-0001";
    /// <summary>
    /// The PNG signature bytes, which are enough to pass an image check on leading bytes; Text
    /// begins with no image signature.
    /// </summary>
    private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
    private static readonly byte[] Text = { 0x68, 0x69, 0x21 };
    private readonly ScsClient scs = new ScsClient(StubFixture.KeyFile("caller_private.pem"), true);
    private readonly SopClient sop = new SopClient(StubFixture.KeyFile("caller_private.pem"), true);

    /// <summary>
    /// Takes SubMsg from whichever response base type the reply has; a null error passes, and
    /// otherwise the assertion fails with the server's message. A null response also passes,
    /// because both casts then give null.
    /// </summary>
    private static T Ok<T>(T response) where T : class
    {
        var error = (response as ScsResponse)?.SubMsg ?? (response as SopResponse)?.SubMsg;
        Assert.True(error == null, error);
        return response;
    }

    private T Sop<T>(SopRequest<T> request) where T : SopResponse
    {
        // Fills in the shared app number only when the test has left AppNo unset.
        request.AppNo = request.AppNo ?? AppNo;
        return Ok(sop.Execute(request));
    }

    private static byte[] Download(string url)
    {
        // Blocks on Result so that the synchronous tests can compare the downloaded bytes.
        return new HttpClient().GetByteArrayAsync(url).Result;
    }

    private string NewOrghome()
    {
        // An orghome apply needs an existing organization number, so one is created first; the
        // head picture is a PNG so that the upload passes an image check.
        string orgNo = Sop(new OrganizationCreateApplyRequest { OrgName = "North School", OrgCodeFile = new FileItem("scan.png", Png) }).OrgNo;
        return Sop(new OrghomeCreateApplyRequest { OrgNo = orgNo, OrghomeName = "North School", HeadPicFile = new FileItem("head.png", Png) }).OrghomeNo;
    }

    private string StatusOf(string orghomeNo)
    {
        return Sop(new OrghomeCreateStatusRequest { OrghomeNo = orghomeNo }).StatusCode;
    }

    [Fact]
    public void ScsFileUpload()
    {
        var response = Ok(scs.Execute(new ScsSDK.Request.CommonFileUploadRequest { UploadFile = new FileItem("note.txt", Text), FolderName = "notes" }));
        Assert.Equal(Text, Download(response.FileUrl));
    }

    [Fact]
    public void ScsImageUpload()
    {
        var response = Ok(scs.Execute(new ScsSDK.Request.CommonImageUploadRequest { UploadImage = new FileItem("dot.png", Png) }));
        Assert.Equal(Png, Download(response.ImageUrl));
    }

    [Fact]
    public void ScsAttendanceNotice()
    {
        Ok(scs.Execute(new ScsSDK.Request.WechatAttendMessageRequest { ChlidName = "Hanako", Mobile = "09012345678", CosNo = "1001" }));
    }

    [Fact]
    public void SopFileUpload()
    {
        var response = Sop(new SopSDK.Request.CommonFileUploadRequest { UploadFile = new FileItem("note.txt", Text) });
        Assert.NotEmpty(response.AttrNo);
        Assert.Equal(Text, Download(response.AttrUrl));
    }

    [Fact]
    public void SopImageUpload()
    {
        var response = Sop(new SopSDK.Request.CommonImageUploadRequest { UploadImage = new FileItem("dot.png", Png) });
        Assert.Equal(Png, Download(response.ImageUrl));
    }

    [Fact]
    public void ContentCreateGivesNewIds()
    {
        var first = Sop(new MessageContentCreateRequest { TitleText = "Trip", SendTime = DateTime.Now }).ContentID;
        // The second request leaves SendTime unset and still succeeds through Ok.
        Assert.NotEqual(first, Sop(new MessageContentCreateRequest { TitleText = "Trip" }).ContentID);
    }

    [Fact]
    public void ContentRecall()
    {
        string contentId = Sop(new MessageContentCreateRequest { TitleText = "Trip" }).ContentID;
        Sop(new MessageContentRecallRequest { ContentID = contentId });
    }

    [Fact]
    public void TemplateMessageSend()
    {
        var request = new MessageSingleSendRequest { TemplateID = "T1", ToUserID = "U1", FirstValue = "Notice" };
        request.ValueList.AddRange(new[] { "Trip", "Friday" });
        Sop(request);
    }

    [Fact]
    public void OrganizationApply()
    {
        Assert.NotEmpty(Sop(new OrganizationCreateApplyRequest { OrgName = "North School", LongTermFlag = true }).OrgNo);
    }

    [Fact]
    public void OrganizationStatus()
    {
        string orgNo = Sop(new OrganizationCreateApplyRequest { OrgName = "North School" }).OrgNo;
        Assert.Equal("submitted", Sop(new OrganizationCreateStatusRequest { OrgNo = orgNo }).StatusCode);
    }

    [Fact]
    public void OrghomeApply()
    {
        Assert.NotEmpty(NewOrghome());
    }

    [Fact]
    public void OrghomeStatus()
    {
        Assert.Equal("created", StatusOf(NewOrghome()));
    }

    [Fact]
    public void OrghomeInfoModify()
    {
        NewOrghome();
        Sop(new OrghomeInfoModifyRequest { OrghomeName = "North", BackPicFile = new FileItem("back.png", Png) });
    }

    [Fact]
    public void OrghomeAboard()
    {
        string orghomeNo = NewOrghome();
        // This request names no orghome; it acts on the one tied to the shared app number, which
        // NewOrghome has just created.
        Sop(new OrghomeAboardApplyRequest());
        Assert.Equal("listed", StatusOf(orghomeNo));
    }

    [Fact]
    public void OrghomeDebark()
    {
        string orghomeNo = NewOrghome();
        Sop(new OrghomeAboardApplyRequest());
        Sop(new OrghomeDebarkApplyRequest());
        Assert.Equal("delisted", StatusOf(orghomeNo));
    }

    [Fact]
    public void OrghomeFavoriteCount()
    {
        NewOrghome();
        // The expected count comes from the favorites the server already holds for AppNo, not from
        // anything this test sends.
        Assert.Equal("3", Sop(new OrghomeFavoriteCountRequest()).FavoriteCount);
    }

    [Fact]
    public void OrghomeMenuSetThenGet()
    {
        NewOrghome();
        var menu = new OrghomeMenuItem { menu_no = 1, menu_name = "News", menu_url = "http://school.example/news", language_flag = "en" };
        Sop(new OrghomeMenuSetRequest { Menus = new List<OrghomeMenuItem> { menu } });
        var got = Assert.Single(Sop(new OrghomeMenuGetRequest()).Menus);
        // Compares the four fields as tuples, so a single assertion reports any mismatch.
        Assert.Equal((menu.menu_no, menu.menu_name, menu.menu_url, menu.language_flag), (got.menu_no, got.menu_name, got.menu_url, got.language_flag));
    }

    [Fact]
    public void OrghomeRevealSet()
    {
        NewOrghome();
        Sop(new OrghomeRevealSetRequest { CmbappShow = true });
    }

    [Fact]
    public void ReplySignChecksOnlyTheRealReply()
    {
        var response = Sop(new MessageContentCreateRequest { TitleText = "Trip" });
        Assert.True(response.checkResponseSign(StubFixture.KeyFile("platform_public.pem"), true));
        // Appending a digit to the content id inside the body changes the signed text, so the
        // unchanged sign must no longer verify.
        response.Body = response.Body.Replace(response.ContentID, response.ContentID + "0");
        Assert.False(response.checkResponseSign(StubFixture.KeyFile("platform_public.pem"), true));
    }

    [Fact]
    public void RequestSignedWithUnknownKeyIsRefused()
    {
        // A fresh 2048-bit key, passed as PEM text because the flag is false, is unknown to the
        // server, so the sign check fails and the reply carries isv.invalid-signature.
        var client = new ScsClient(RSA.Create(2048).ExportPkcs8PrivateKeyPem(), false);
        var response = client.Execute(new ScsSDK.Request.WechatAttendMessageRequest { Mobile = "09012345678" });
        Assert.True(response.IsError);
        Assert.Equal("isv.invalid-signature", response.SubCode);
    }

    [Fact]
    public void BusinessErrorsComeBackWithSubCode()
    {
        // These calls use sop directly rather than Sop, because Ok would fail on the expected
        // error.
        Assert.Equal("isv.content-not-exist", sop.Execute(new MessageContentRecallRequest { AppNo = AppNo, ContentID = "none" }).SubCode);
        Assert.Equal("isv.org-not-exist", sop.Execute(new OrganizationCreateStatusRequest { AppNo = AppNo, OrgNo = "none" }).SubCode);
        Assert.Equal("isv.org-not-exist", sop.Execute(new OrghomeCreateApplyRequest { AppNo = AppNo, OrgNo = "none" }).SubCode);
        Assert.Equal("isv.orghome-not-exist", sop.Execute(new OrghomeMenuGetRequest { AppNo = "app-none" }).SubCode);
        // ToUserID is left out, so a required parameter is missing.
        Assert.Equal("isv.missing-parameter", sop.Execute(new MessageSingleSendRequest { AppNo = AppNo, TemplateID = "T1" }).SubCode);
        Assert.Equal("isv.missing-file", sop.Execute(new SopSDK.Request.CommonFileUploadRequest { AppNo = AppNo }).SubCode);
        // A .png name on plain text bytes still fails, because the image check reads the content,
        // not the file name.
        var image = scs.Execute(new ScsSDK.Request.CommonImageUploadRequest { UploadImage = new FileItem("note.png", Text) });
        Assert.True(image.IsError);
        Assert.Equal("isv.invalid-image", image.SubCode);
        Assert.Equal("isv.missing-parameter", scs.Execute(new ScsSDK.Request.WechatAttendMessageRequest()).SubCode);
    }
}
