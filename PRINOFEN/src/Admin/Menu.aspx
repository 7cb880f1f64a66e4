<%@ Page Language="C#" Inherits="Admin_Menu" %>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>菜单</title>
    <link rel="Stylesheet" type="text/css" href="/Admin/Style/Css.css" />
</head>
<body class="menu">
    <h3><a href="right.aspx" target="mainbody">后台首页</a> | <a href="javascript:parent.ClearCache()">清除缓存</a> | <a href="../Login/checkout.aspx" target="_top">退出</a></h3>
    <div id="menu_zh" style="<%= showorhidd(1) %>">
    <h3>新闻管理</h3>
    <ul>
        <li><a href="zh/New/AdminNewClass.aspx" target="mainbody">新闻分类</a></li>
        <li><a href="zh/New/AddNewClass.aspx" target="mainbody">添加新闻分类</a></li>
        <li><a href="zh/New/News.aspx" target="mainbody">新闻列表</a></li>
        <li><a href="zh/New/AdminNewManger.aspx?CMD=New" target="mainbody">添加新闻</a></li>
        <li><a href="zh/New/AdminNewComment.aspx" target="mainbody">新闻评论</a></li>
    </ul>
    <h3>产品管理</h3>
    <ul>
        <li><a href="zh/Products/AdminProClass.aspx" target="mainbody">产品分类</a></li>
        <li><a href="zh/Products/AddProClass.aspx" target="mainbody">添加产品分类</a></li>
        <li><a href="zh/Products/Pro.aspx" target="mainbody">产品列表</a></li>
        <li><a href="zh/Products/AdminProManager.aspx?CMD=New" target="mainbody">添加产品</a></li>
        <li><a href="zh/Products/ProSort.aspx" target="mainbody">产品排序</a></li>
        <li><a href="zh/Products/AdminProComment.aspx" target="mainbody">产品评论</a></li>
        <li><a href="zh/Products/AdminOrderList.aspx" target="mainbody">订单管理</a></li>
    </ul>
    <h3>下载管理</h3>
    <ul>
        <li><a href="zh/Down/AdminDownClass.aspx" target="mainbody">下载分类</a></li>
        <li><a href="zh/Down/AddDownClass.aspx" target="mainbody">添加下载分类</a></li>
        <li><a href="zh/Down/Down.aspx" target="mainbody">下载列表</a></li>
        <li><a href="zh/Down/AdminDownManger.aspx?CMD=New" target="mainbody">添加下载</a></li>
        <li><a href="zh/Down/AdminDownComment.aspx" target="mainbody">下载评论</a></li>
    </ul>
    <h3>视频管理</h3>
    <ul>
        <li><a href="zh/Video/AdminVideoClass.aspx" target="mainbody">视频分类</a></li>
        <li><a href="zh/Video/AddVideoClass.aspx" target="mainbody">添加视频分类</a></li>
        <li><a href="zh/Video/Video.aspx" target="mainbody">视频列表</a></li>
        <li><a href="zh/Video/AdminVideoManager.aspx?CMD=New" target="mainbody">添加视频</a></li>
        <li><a href="zh/Video/AdminVideoComment.aspx" target="mainbody">视频评论</a></li>
    </ul>
    <h3>其他信息</h3>
    <ul>
        <li><a href="zh/Others/AdminOtherClass.aspx" target="mainbody">信息分类</a></li>
        <li><a href="zh/Others/AddOtherClass.aspx" target="mainbody">添加信息分类</a></li>
        <li><a href="zh/Others/OtherList.aspx" target="mainbody">信息列表</a></li>
        <li><a href="zh/Others/OtherManger.aspx?CMD=New" target="mainbody">添加信息</a></li>
        <li><a href="zh/Others/OtherPicList.aspx" target="mainbody">图片信息列表</a></li>
        <li><a href="zh/Others/OtherPicManger.aspx?CMD=New" target="mainbody">添加图片信息</a></li>
    </ul>
    <h3>品牌管理</h3>
    <ul>
        <li><a href="zh/Brand/AdminBrandClass.aspx" target="mainbody">品牌分类</a></li>
        <li><a href="zh/Brand/AddBrandClass.aspx" target="mainbody">添加品牌分类</a></li>
        <li><a href="zh/Brand/Brand.aspx" target="mainbody">品牌列表</a></li>
        <li><a href="zh/Brand/AdminBrandManager.aspx?CMD=New" target="mainbody">添加品牌</a></li>
    </ul>
    <h3>企业信息</h3>
    <ul>
        <li><a href="zh/Abouts/AdminAbouts.aspx" target="mainbody">企业简介</a></li>
        <li><a href="zh/Abouts/AdminEditAbouts.aspx?CMD=New" target="mainbody">添加简介</a></li>
        <li><a href="zh/Affiche/AfficheManger.aspx" target="mainbody">网站公告</a></li>
    </ul>
    <h3>招聘管理</h3>
    <ul>
        <li><a href="zh/Jobs/job.aspx" target="mainbody">职位列表</a></li>
        <li><a href="zh/Jobs/AdminJobManager.aspx?CMD=New" target="mainbody">添加职位</a></li>
        <li><a href="zh/Jobs/Injob.aspx" target="mainbody">应聘信息</a></li>
    </ul>
    </div>
    <div id="menu_en" style="<%= showorhidd(2) %>">
    <h3>英文新闻</h3>
    <ul>
        <li><a href="en/New/EnAdminNewClass.aspx" target="mainbody">新闻分类</a></li>
        <li><a href="en/New/EnAddNewClass.aspx" target="mainbody">添加新闻分类</a></li>
        <li><a href="en/New/EnNews.aspx" target="mainbody">新闻列表</a></li>
        <li><a href="en/New/EnAdminNewManger.aspx?CMD=New" target="mainbody">添加新闻</a></li>
    </ul>
    <h3>英文产品</h3>
    <ul>
        <li><a href="en/Products/EnAdminProClass.aspx" target="mainbody">产品分类</a></li>
        <li><a href="en/Products/EnAddProClass.aspx" target="mainbody">添加产品分类</a></li>
        <li><a href="en/Products/EnPro.aspx" target="mainbody">产品列表</a></li>
        <li><a href="en/Products/EnAdminProManager.aspx?CMD=New" target="mainbody">添加产品</a></li>
        <li><a href="en/Products/EnProSort.aspx" target="mainbody">产品排序</a></li>
        <li><a href="en/Products/EnAdminOrderList.aspx" target="mainbody">订单管理</a></li>
    </ul>
    <h3>英文下载</h3>
    <ul>
        <li><a href="en/Down/EnAdminDownClass.aspx" target="mainbody">下载分类</a></li>
        <li><a href="en/Down/EnAddDownClass.aspx" target="mainbody">添加下载分类</a></li>
        <li><a href="en/Down/EnDown.aspx" target="mainbody">下载列表</a></li>
        <li><a href="en/Down/EnAmminDownManger.aspx?CMD=New" target="mainbody">添加下载</a></li>
    </ul>
    <h3>英文视频</h3>
    <ul>
        <li><a href="en/Video/EnAdminVideoClass.aspx" target="mainbody">视频分类</a></li>
        <li><a href="en/Video/EnAddVideoClass.aspx" target="mainbody">添加视频分类</a></li>
        <li><a href="en/Video/EnVideo.aspx" target="mainbody">视频列表</a></li>
        <li><a href="en/Video/EnAdminVideoManager.aspx?CMD=New" target="mainbody">添加视频</a></li>
    </ul>
    <h3>英文其他信息</h3>
    <ul>
        <li><a href="en/Others/EnAdminOtherClass.aspx" target="mainbody">信息分类</a></li>
        <li><a href="en/Others/EnAddOtherClass.aspx" target="mainbody">添加信息分类</a></li>
        <li><a href="en/Others/EnOtherList.aspx" target="mainbody">信息列表</a></li>
        <li><a href="en/Others/EnOtherManger.aspx?CMD=New" target="mainbody">添加信息</a></li>
        <li><a href="en/Others/EnOtherPicList.aspx" target="mainbody">图片信息列表</a></li>
        <li><a href="en/Others/EnOtherPicManger.aspx?CMD=New" target="mainbody">添加图片信息</a></li>
    </ul>
    <h3>英文企业信息</h3>
    <ul>
        <li><a href="en/Abouts/EnAdminAbouts.aspx" target="mainbody">企业简介</a></li>
        <li><a href="en/Abouts/EnAdminEditAbouts.aspx?CMD=New" target="mainbody">添加简介</a></li>
        <li><a href="en/Affiche/EnAfficheManger.aspx" target="mainbody">网站公告</a></li>
    </ul>
    <h3>英文招聘</h3>
    <ul>
        <li><a href="en/Jobs/EnJob.aspx" target="mainbody">职位列表</a></li>
        <li><a href="en/Jobs/EnAdminJobManager.aspx?CMD=New" target="mainbody">添加职位</a></li>
        <li><a href="en/Jobs/InJob.aspx" target="mainbody">应聘信息</a></li>
    </ul>
    </div>
    <h3>系统设置</h3>
    <ul>
        <li><a href="SysSetting/SysData/SystemDataSet.aspx" target="mainbody">网站信息</a></li>
        <li><a href="SysSetting/Bottom/EditBottom.aspx" target="mainbody">底部信息</a></li>
        <li><a href="SysSetting/Menu/MenuList.aspx" target="mainbody">导航菜单</a></li>
        <li><a href="SysSetting/FlashIndex/FlashList.aspx" target="mainbody">首页幻灯片</a></li>
        <li><a href="SysSetting/FriendLink/FriendLinksList.aspx" target="mainbody">友情链接</a></li>
        <li><a href="SysSetting/QQ/QQList.aspx" target="mainbody">在线客服</a></li>
        <li><a href="SysSetting/Vote/VoteList.aspx" target="mainbody">投票管理</a></li>
        <li><a href="SysSetting/Comm/WebComment.aspx" target="mainbody">留言管理</a></li>
        <li><a href="SysSetting/Html/MakHtml.aspx" target="mainbody">生成静态首页</a></li>
        <li><a href="SysSetting/UploadPic/Default.aspx" target="mainbody">上传图片管理</a></li>
        <li><a href="SysSetting/DataBase/Default.aspx" target="mainbody">数据库备份</a></li>
    </ul>
    <h3>会员管理</h3>
    <ul>
        <li><a href="SysSetting/FontUser/FontUserList.aspx" target="mainbody">会员列表</a></li>
        <li><a href="SysSetting/FontUser/FontUserManger.aspx?CMD=New" target="mainbody">添加会员</a></li>
        <li><a href="SysSetting/FontUser/FontRoleList.aspx" target="mainbody">会员等级</a></li>
        <li><a href="SysSetting/FontUser/FontRolesManger.aspx?CMD=New" target="mainbody">添加会员等级</a></li>
    </ul>
    <h3>管理员</h3>
    <ul>
        <li><a href="SysSetting/AdminUser/AdminUser.aspx" target="mainbody">管理员列表</a></li>
        <li><a href="SysSetting/AdminUser/AddAdminUser.aspx" target="mainbody">添加管理员</a></li>
        <li><a href="SysSetting/AdminUser/AdminRoleList.aspx" target="mainbody">角色与权限</a></li>
        <li><a href="SysSetting/AdminUser/RoleManger.aspx?CMD=New" target="mainbody">添加角色</a></li>
    </ul>
</body>
</html>
