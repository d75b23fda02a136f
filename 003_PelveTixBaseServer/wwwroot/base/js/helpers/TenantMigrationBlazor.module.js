// Clipboard and download helpers of the tenant migration page.
export function writeClipboardText(text) {
    return navigator.clipboard.writeText(text);
}

export function readClipboardText() {
    return navigator.clipboard.readText();
}

// Saves text as a file of the given name and content type.
export function downloadTextFile(fileName, text, contentType) {
    const url = URL.createObjectURL(new Blob([text], { type: contentType }));
    const link = document.createElement('a');
    link.href = url;
    link.download = fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
    URL.revokeObjectURL(url);
}
