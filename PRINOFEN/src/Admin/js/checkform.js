// Admin client functions that the admin pages and their code-behind call.

// Delete button of the HeadMenu: asks first, then opens the page's ?CMD=Delete url with the
// page's DelToken (see BasicPage.Admin_CSSOrJS).
function DelData(url) {
    if (confirm("确定要删除吗？删除后不能恢复！")) {
        location.href = url + "&Token=" + DelToken;
    }
}

// Reorder pages: Button2 calls selectAll(list) before posting, so every item of the (multiple)
// list box is posted in its shown order.
function selectAll(list) {
    for (var i = 0; i < list.options.length; i++) {
        list.options[i].selected = true;
    }
    return true;
}

// Reorder pages: moves the selected item of the list (its id) one place up (step -1) or down (step 1).
function moveItem(id, step) {
    var list = document.getElementById(id), i = list.selectedIndex, j = i + step;
    if (i < 0 || j < 0 || j >= list.options.length) return;
    var o = list.options[i];
    list.removeChild(o);
    list.insertBefore(o, list.options[j] || null);
    list.selectedIndex = j;
}

// Category tree of the *Tree.aspx pages:
//   treeRoot = gFld(target, name, link, id); N1 = insFld(treeRoot, gFld(...)); insDoc(N1, gLnk(...));
//   initializeDocument();
// A node with a link (other than "" and "0") opens it in the target frame (mainbody). Any other
// node is picked: window.returnVal = [id, name], and inside a showPopWin popup the popup closes and
// hands that value to the opener's returnFunc.
function gFld(target, name, link, id) {
    return { target: target, name: name, link: link, id: id, folder: true, children: [] };
}
function gLnk(target, name, link, id) {
    return { target: target, name: name, link: link, id: id, folder: false, children: [] };
}
function insFld(parent, child) {
    parent.children.push(child);
    return child;
}
function insDoc(parent, child) {
    parent.children.push(child);
    return child;
}
var treeNodes = [];
function treeHtml(node) {
    treeNodes.push(node);
    var icon = node.folder ? "/Admin/images/openfolder.gif" : "/Admin/images/file.gif";
    var html = "<li><img src=\"" + icon + "\" alt=\"\" /> ";
    if (node.link && node.link != "0") {
        html += "<a href=\"" + node.link + "\" target=\"" + node.target + "\">";
    } else {
        html += "<a href=\"#\" onclick=\"return pickNode(" + (treeNodes.length - 1) + ")\">";
    }
    html += node.name.replace(/&/g, "&amp;").replace(/</g, "&lt;") + "</a>";
    if (node.children.length > 0) {
        html += "<ul>";
        for (var i = 0; i < node.children.length; i++) html += treeHtml(node.children[i]);
        html += "</ul>";
    }
    return html + "</li>";
}
function pickNode(n) {
    var node = treeNodes[n];
    window.returnVal = [node.id, node.name];
    if (window.parent != window && window.parent.hidePopWin) {
        window.parent.hidePopWin(true);
    }
    return false;
}
function initializeDocument() {
    document.write("<div class=\"tree\"><ul>" + treeHtml(treeRoot) + "</ul></div>");
}

// Popup window (upload, file delete, tree): showPopWin(url, width, height, returnFunc) opens url
// in a framed box over the page. The page inside sets window.returnVal and calls
// window.parent.hidePopWin(true), which closes the box and calls returnFunc(returnVal).
var popReturnFunc = null;
function showPopWin(url, width, height, returnFunc) {
    hidePopWin(false);
    popReturnFunc = returnFunc || null;
    var mask = document.createElement("div");
    mask.id = "popupMask";
    var box = document.createElement("div");
    box.id = "popupContainer";
    box.style.marginLeft = (-Math.round(width / 2)) + "px";
    box.innerHTML = "<div style=\"text-align:right\"><a href=\"#\" onclick=\"hidePopWin(false);return false\">关闭</a></div>"
        + "<iframe id=\"popupFrame\" name=\"popupFrame\" src=\"" + url + "\" width=\"" + width + "\" height=\"" + height + "\"></iframe>";
    document.body.appendChild(mask);
    document.body.appendChild(box);
}
function hidePopWin(callReturnFunc) {
    var box = document.getElementById("popupContainer");
    if (!box) return;
    var frame = document.getElementById("popupFrame");
    var value = frame && frame.contentWindow ? frame.contentWindow.returnVal : null;
    box.parentNode.removeChild(box);
    var mask = document.getElementById("popupMask");
    if (mask) mask.parentNode.removeChild(mask);
    if (callReturnFunc && popReturnFunc) popReturnFunc(value);
    popReturnFunc = null;
}

// Flash upload popups (UploadFile.aspx, UploadPic1.aspx): upfile.aspx answers in the hidden frame
// "ok|path" or a message; the path goes back to the opener as window.returnVal.
function upDone(frame) {
    var t = frame.contentWindow.document.body ? frame.contentWindow.document.body.textContent : "";
    if (t.indexOf("ok|") == 0) {
        window.returnVal = t.substring(3);
        window.parent.hidePopWin(true);
    } else if (t) {
        alert(t);
    }
}
